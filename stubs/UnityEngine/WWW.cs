// Stand-in for UnityEngine's WWW (Unity is not served by a registry here): a real HTTP GET through HttpClient, polled with isDone.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		private readonly Task<Tuple<byte[], string>> _request;

		public WWW(string url)
		{
			this.url = url;
			_request = Get(url);
		}

		private static async Task<Tuple<byte[], string>> Get(string url)
		{
			try
			{
				using (var response = await s_client.GetAsync(url).ConfigureAwait(false))
				{
					var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					var error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
					return Tuple.Create(body, error);
				}
			}
			catch (Exception e)
			{
				return Tuple.Create(new byte[0], e.GetBaseException().Message);
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return _request.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }
		public string error { get { return isDone ? _request.Result.Item2 : null; } }
		public byte[] bytes { get { return isDone ? _request.Result.Item1 : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>
		/// This does nothing here, whereas Unity's WWW aborts an unfinished download.
		/// </summary>
		public void Dispose() { }
	}
}
