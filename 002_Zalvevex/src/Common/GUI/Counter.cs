using System;
using TMPro;
using UnityEngine;

namespace Zalvevex.Common.GUI
{
	/// <summary>
	/// Label showing, every frame, the time left to a date (or the time since it), as h:mm:ss,
	/// never below zero.
	/// </summary>
	[RequireComponent(typeof(TextMeshProUGUI))]
	public class Counter : MonoBehaviour
	{
		private TextMeshProUGUI _label;
		private DateTime _date;
		private bool _countDown;
		private bool _isSet;

		public void Set(DateTime date, bool countDown)
		{
			_date = date;
			_countDown = countDown;
			_isSet = true;
			Refresh();
		}

		private void Update()
		{
			if (_isSet)
			{
				Refresh();
			}
		}

		private void Refresh()
		{
			if (_label == null)
			{
				_label = GetComponent<TextMeshProUGUI>();
			}

			var now = UnbiasedTime.Instance.Now();
			var span = _countDown ? _date - now : now - _date;
			if (span < TimeSpan.Zero)
			{
				span = TimeSpan.Zero;
			}

			_label.SetText(string.Format("{0}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds));
		}
	}
}
