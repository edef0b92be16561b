using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.UI
{
	/// <summary>
	/// Plays frames on the Image beside it at a fixed rate, once or looping.
	/// </summary>
	[RequireComponent(typeof(Image))]
	public class UISpriteAnimation : MonoBehaviour
	{
		public Sprite[] frames;
		public float framesPerSecond = 12f;
		public bool loop;

		private Image _image;
		private float _time;
		private bool _isPlaying;

		public void Play()
		{
			_isPlaying = true;
		}

		/// <summary>
		/// Stops on the first frame.
		/// </summary>
		public void Rewind()
		{
			_isPlaying = false;
			_time = 0f;
			ShowFrame(0);
		}

		private void Update()
		{
			if (!_isPlaying || frames.Length == 0)
			{
				return;
			}

			_time += Time.deltaTime;
			var frame = (int)(_time * framesPerSecond);
			if (frame >= frames.Length)
			{
				if (loop)
				{
					frame %= frames.Length;
				}
				else
				{
					frame = frames.Length - 1;
					_isPlaying = false;
				}
			}

			ShowFrame(frame);
		}

		private void ShowFrame(int frame)
		{
			if (_image == null)
			{
				_image = GetComponent<Image>();
			}

			if (frames.Length > 0)
			{
				_image.sprite = frames[frame];
			}
		}
	}
}
