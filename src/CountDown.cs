using System;
using UnityEngine;

/// <summary>
/// Counts a time down on a label, frame by frame, then calls onTimerFinished.
/// </summary>
public class CountDown : MonoBehaviour
{
	public System.Action onTimerFinished;

	private System.Action syncAction;
	private UILabel label;
	private float timeLeft;
	private float runTimeLeft;
	private bool hideSeconds;
	private bool running;

	/// <summary>
	/// Counts time down on label, or on this object's UILabel when label is null, as mm:ss, or
	/// hh:mm with hideSeconds. The countdown runs at least minSeconds: a time of 0 with 15 shows
	/// 00:00 for 15 seconds before it finishes.
	/// </summary>
	public void SetTimer(float time, int minSeconds, bool hideSeconds, UILabel label)
	{
		this.timeLeft = time;
		this.runTimeLeft = Mathf.Max(time, minSeconds);
		this.hideSeconds = hideSeconds;
		this.label = label ?? this.GetComponent<UILabel>();
		this.running = true;
	}

	/// <summary>
	/// The action runs when the app comes back to the foreground, so a timer can re-read its time.
	/// </summary>
	public void SetSyncAction(System.Action action)
	{
		this.syncAction = action;
	}

	private void Update()
	{
		if (!this.running)
		{
			return;
		}
		this.timeLeft = Mathf.Max(this.timeLeft - Time.deltaTime, 0f);
		this.runTimeLeft -= Time.deltaTime;
		if (this.label)
		{
			int seconds = (int) Math.Ceiling(this.timeLeft);
			this.label.text = this.hideSeconds
				? string.Format("{0:00}:{1:00}", seconds / 3600, seconds / 60 % 60)
				: string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
		}
		if (this.runTimeLeft <= 0f)
		{
			// Stopped before the call, which may set the timer again.
			this.running = false;
			if (this.onTimerFinished != null)
			{
				this.onTimerFinished();
			}
		}
	}

	private void OnApplicationFocus(bool focus)
	{
		if (focus && this.syncAction != null)
		{
			this.syncAction();
		}
	}
}
