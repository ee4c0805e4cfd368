// Stand-in for the quiz server: on 127.0.0.1 it answers GET /quiz with its data file, and records
// every POST (answer and scene reports) as one line on its output and in its log file.
// Usage: QuizServer [port, 8080] [data file, quiz.txt beside it] [log file, quiz-server.log]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class QuizServer
{
	public static void Main (string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		string data = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "quiz.txt");
		string log = args.Length > 2 ? args[2] : "quiz-server.log";
		Start(port, data, log, Console.Out);
		Console.WriteLine("quiz server on http://127.0.0.1:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	public static HttpListener Start (int port, string dataFile, string logFile, TextWriter output)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				Answer(context, dataFile, logFile, output);
			}
		});
		return listener;
	}

	static void Answer (HttpListenerContext context, string dataFile, string logFile, TextWriter output)
	{
		HttpListenerRequest request = context.Request;
		string path = request.Url.AbsolutePath;
		byte[] body = Encoding.UTF8.GetBytes("ok");
		if (request.HttpMethod == "GET" && path == "/quiz")
			body = File.ReadAllBytes(dataFile);
		else if (request.HttpMethod == "POST")
		{
			string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
			string line = path.TrimStart('/') + " " + WebUtility.UrlDecode(form);
			lock (output)
			{
				output.WriteLine(line);
				output.Flush();
				File.AppendAllText(logFile, line + "\n");
			}
		}
		else
			context.Response.StatusCode = 404;
		context.Response.ContentType = "text/plain; charset=utf-8";
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}
}
