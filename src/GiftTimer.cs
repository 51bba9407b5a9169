using System;
using UnityEngine;

public class GiftTimer : MonoBehaviour
{
	internal System.Action onTimerFinish;

	public bool hideSeconds;

	private void CheckGiftTimer()
	{
		// Reuses any existing CountDown so repeated enables restart one timer rather than stacking
		// components.
		CountDown component = this.GetComponent<CountDown>() ?? base.gameObject.AddComponent<CountDown>();
		if (component != null)
		{
			float num = 0f;
			if (num > 0f)
			{
				component.SetTimer(num, 0, this.hideSeconds, null);
				component.SetSyncAction(new System.Action(this.CheckGiftTimer));
				if (this.onTimerFinish != null)
				{
					component.onTimerFinished = this.onTimerFinish;
					return;
				}
				component.onTimerFinished = new System.Action(this.CheckGiftTimer);
				return;
			}
			else
			{
                component.GetComponent<UILabel>().text = "00:00";
                component.SetTimer(0f, 15, this.hideSeconds, null);
				// Finishing re-enters this method, so the zero-time check repeats on each
				// countdown cycle.
				component.onTimerFinished = new System.Action(this.CheckGiftTimer);
			}
		}
	}

	private void OnEnable()
	{
		this.CheckGiftTimer();
	}

	public GiftTimer()
	{
	}
}
