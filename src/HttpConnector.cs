using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace Evlelia
{
	/// <summary>
	/// One HTTP request as a task: POST or GET starts it, IsConnecting stays true until the
	/// answer or a failure has been taken in by the task's update, and GetData then holds the
	/// body. A failed request leaves GetData empty.
	/// </summary>
	public class HttpConnector : Task
	{
		private const int PHASE_IDLE		= 0;
		private const int PHASE_CONNECT		= 1;

		private const int TIME_OUT_SECONDS	= 30;

		private static readonly HttpClient f_client = CreateClient();

		private System.Threading.Tasks.Task<byte[]>	f_request	= null;
		private CancellationTokenSource				f_cancel	= null;
		private byte[]								f_data		= new byte[0];

		public override void OnAwake()
		{
			SetName("HttpConnector");
		}

		public override void OnUpdate()
		{
			switch (GetPhase())
			{
			case PHASE_IDLE:	break;
			case PHASE_CONNECT:	_Connect();	break;
			}
		}

		public override void OnDestroy()
		{
			Cancel();
		}

		/// <summary>
		/// Sends data as the body; without a Content-Type in headers it goes as a form.
		/// </summary>
		public void POST(string url, byte[] data, Dictionary<string, string> headers)
		{
			HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, url);
			message.Content = new ByteArrayContent((data != null) ? data : new byte[0]);
			message.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			Send(message, headers);
		}

		public void GET(string url, Dictionary<string, string> headers)
		{
			Send(new HttpRequestMessage(HttpMethod.Get, url), headers);
		}

		public bool IsConnecting()
		{
			return GetPhase() == PHASE_CONNECT;
		}

		public byte[] GetData()
		{
			return f_data;
		}

		public string GetDataToText()
		{
			return Encoding.UTF8.GetString(f_data);
		}

		// 通信完了待ち
		private void _Connect()
		{
			if (!f_request.IsCompleted)
			{
				return;
			}
			if (f_request.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
			{
				f_data = f_request.Result;
			}
			else
			{
				Exception error = (f_request.Exception != null) ? f_request.Exception.GetBaseException() : null;
				DebugWarning("connection failed: " + ((error != null) ? error.Message : "canceled"));
			}
			f_request = null;
			f_cancel.Dispose();
			f_cancel = null;
			SetPhase(PHASE_IDLE);
		}

		private void Send(HttpRequestMessage message, Dictionary<string, string> headers)
		{
			// A new request replaces one still running.
			Cancel();
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> header in headers)
				{
					if (message.Content != null && header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
					{
						message.Content.Headers.Remove(header.Key);
						message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
					else
					{
						message.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
				}
			}
			DebugPrint(message.Method + " " + message.RequestUri);
			f_data = new byte[0];
			f_cancel = new CancellationTokenSource(TimeSpan.FromSeconds(TIME_OUT_SECONDS));
			f_request = Request(message, f_cancel.Token);
			SetPhase(PHASE_CONNECT);
		}

		private void Cancel()
		{
			if (f_cancel != null)
			{
				f_cancel.Cancel();
				f_cancel.Dispose();
				f_cancel = null;
			}
			f_request = null;
		}

		/// <summary>
		/// Only a 2xx answer gives data; any other status counts as a failure.
		/// </summary>
		private static async System.Threading.Tasks.Task<byte[]> Request(HttpRequestMessage message, CancellationToken token)
		{
			using (message)
			using (HttpResponseMessage response = await f_client.SendAsync(message, token).ConfigureAwait(false))
			{
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsByteArrayAsync(token).ConfigureAwait(false);
			}
		}

		private static HttpClient CreateClient()
		{
			HttpClient client = new HttpClient();
			client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
			return client;
		}
	}
}
