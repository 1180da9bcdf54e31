// Stand-in for the game's payment server behind DJPay: HTTP on 127.0.0.1, on a free port. Orders
// are made unpaid and stay unpaid, a Huawei receipt is unpaid and a redeem code is unknown: only a
// test's own call (MarkPaid, AddCode) marks an order paid or adds a code. It grants nothing itself.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

public class PayServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, bool> paid = new Dictionary<string, bool>();
	readonly Dictionary<string, string> codes = new Dictionary<string, string>();

	/// <summary>The server's address, for DJPay's ServerUrl.</summary>
	public readonly string Url;

	public PayServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		listener.Prefixes.Add(Url);
		listener.Start();
		Task.Run(Serve);
	}

	public void MarkPaid(string orderId)
	{
		lock (paid)
			paid[orderId] = true;
	}

	/// <summary>A redeem code for goods "1".."4"; it can be used once.</summary>
	public void AddCode(string code, string goodsId)
	{
		lock (paid)
			codes[code] = goodsId;
	}

	public void Dispose() { listener.Close(); }

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			int status = 200;
			string answer;
			lock (paid)
				answer = Answer(context.Request.Url.AbsolutePath, Form(context.Request), ref status);
			byte[] body = Encoding.UTF8.GetBytes(answer);
			context.Response.StatusCode = status;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	string Answer(string path, NameValueCollection form, ref int status)
	{
		switch (path)
		{
		case "/order":
			if (string.IsNullOrEmpty(form["GoodsID"]))
				break;
			string orderId = Guid.NewGuid().ToString("N");
			paid[orderId] = false;
			return JsonSerializer.Serialize(new Dictionary<string, string> {
				{ "OlderID", orderId }, { "GoodsID", form["GoodsID"] }, { "GoodsName", form["GoodsName"] ?? string.Empty },
				{ "PayWay", form["PayWay"] ?? string.Empty },
				{ "PayTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } });
		case "/query":
			return paid.GetValueOrDefault(form["OlderID"] ?? string.Empty) ? "1" : "0";
		case "/huawei":
			return paid.GetValueOrDefault(form["out_trade_no"] ?? string.Empty) ? "1" : "0";
		case "/duihuanma":
			if (codes.Remove(form["Code"] ?? string.Empty, out string goods))
				return goods;
			status = 400;
			return "兑换码无效。";
		}
		status = 400;
		return "请求有误。";
	}

	static NameValueCollection Form(HttpListenerRequest request)
	{
		return HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
	}
}
