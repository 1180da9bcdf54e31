// Stand-in for Unity's WWW and WWWForm: a real HTTP POST through HttpClient, waited on by a
// coroutine (yield return www).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW : CustomYieldInstruction
	{
		/// <summary>
		/// Requests here give up after five seconds; Unity's WWW sets no timeout of its own.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		readonly Task<HttpResponseMessage> request;
		string body, failure;

		public WWW(string url, WWWForm form)
		{
			try
			{
				request = client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			}
			catch (Exception e)
			{
				request = Task.FromException<HttpResponseMessage>(e);
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }
		public string text { get { Finish(); return body; } }
		public string error { get { Finish(); return failure; } }

		void Finish()
		{
			if (body != null)
				return;
			try
			{
				HttpResponseMessage response = request.Result;
				body = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode)
					failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (AggregateException e)
			{
				body = string.Empty;
				failure = e.InnerException.Message;
			}
		}
	}
}
