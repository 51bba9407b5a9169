/*
 * Whenever the object is enabled, it finds or adds a CountDown on the same object, shows 00:00 on
 * its UILabel and restarts it, with the finish callback pointing back to this check so the cycle
 * repeats.
 */
using System;
using UnityEngine;

public class GiftTimer : MonoBehaviour
{
	internal System.Action onTimerFinish;

	public bool hideSeconds;

	private void CheckGiftTimer()
	{
		// Reusing an existing CountDown keeps repeated enables from stacking components.
		CountDown countDown = this.GetComponent<CountDown>() ?? base.gameObject.AddComponent<CountDown>();
		if (countDown != null)
		{
			float timeLeft = 0f;
			if (timeLeft > 0f)
			{
				countDown.SetTimer(timeLeft, 0, this.hideSeconds, null);
				countDown.SetSyncAction(this.CheckGiftTimer);
				if (this.onTimerFinish != null)
				{
					countDown.onTimerFinished = this.onTimerFinish;
					return;
				}
				countDown.onTimerFinished = this.CheckGiftTimer;
				return;
			}
			else
			{
                countDown.GetComponent<UILabel>().text = "00:00";
                countDown.SetTimer(0f, 15, this.hideSeconds, null);
				countDown.onTimerFinished = this.CheckGiftTimer;
			}
		}
	}

	private void OnEnable()
	{
		this.CheckGiftTimer();
	}
}
