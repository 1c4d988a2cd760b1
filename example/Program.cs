// The host's part: stands in for the engine's player start-up. It loads the Main scene and runs frames
// in real time (30 a second) while a reader thread takes the player's commands from standard input,
// one a line, until `quit` or the end of input:
//   wait S                   let S seconds of play pass before the next command
//   tap NAME                 touch the object NAME (the rest of the line)
//   send NAME METHOD [ARG]   press an NGUI button: handler METHOD on object NAME ("quoted" if it has spaces)
//   drag DX DY S             drag the finger DX, DY pixels over S seconds (the next command waits for it)
//   leave, back              leave the game for another app, and come back to it
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

static class Program
{
	const string Usage = "commands: wait S | tap NAME | send NAME METHOD [ARG] | drag DX DY S | leave | back | quit";

	static void Main()
	{
		var lines = new BlockingCollection<string>();
		var reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		Engine.LoadScene("Main");
		var clock = Stopwatch.StartNew();
		long frames = 0, resumeAt = 0;
		while (true)
		{
			Engine.Step();
			frames++;
			string command;
			while (frames >= resumeAt && lines.TryTake(out command))
			{
				if (!Do(command.Trim(), frames, ref resumeAt)) return;
			}
			if (frames >= resumeAt && lines.IsCompleted) return;
			long ahead = frames * 1000 / 30 - clock.ElapsedMilliseconds;
			if (ahead > 0) Thread.Sleep((int)ahead);
		}
	}

	// Runs one command; false to stop.
	static bool Do(string line, long frames, ref long resumeAt)
	{
		if (line.Length == 0) return true;
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		float seconds;
		if (verb == "quit") return false;
		if (verb == "wait" && Number(rest, out seconds))
		{
			resumeAt = frames + Frames(seconds);
			return true;
		}
		if (verb == "leave" || verb == "back")
		{
			Engine.Pause(verb == "leave");
			return true;
		}
		if (verb == "tap" && rest.Length > 0)
		{
			GameObject target = GameObject.Find(rest);
			if (target == null) Console.WriteLine("[host] no active object " + rest);
			else UICamera.Tap(target);
			return true;
		}
		List<string> words = Words(rest);
		if (verb == "send" && (words.Count == 2 || words.Count == 3))
		{
			Engine.Send(words[0], words[1], words.Count == 3 ? words[2] : null);
			return true;
		}
		float dx, dy;
		if (verb == "drag" && words.Count == 3 && Number(words[0], out dx) && Number(words[1], out dy) && Number(words[2], out seconds))
		{
			UICamera.Drag(dx, dy, seconds);
			resumeAt = frames + Frames(seconds) + 1;
			return true;
		}
		Console.WriteLine(Usage);
		return true;
	}

	static long Frames(float seconds) { return (long)Math.Ceiling(seconds * 30 - 0.001); }

	static bool Number(string text, out float value)
	{
		return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
	}

	// Splits on spaces; a word in double quotes may hold spaces.
	static List<string> Words(string text)
	{
		var words = new List<string>();
		int i = 0;
		while (i < text.Length)
		{
			if (text[i] == ' ') { i++; continue; }
			int end;
			if (text[i] == '"')
			{
				end = text.IndexOf('"', i + 1);
				if (end < 0) end = text.Length;
				words.Add(text.Substring(i + 1, end - i - 1));
				i = end + 1;
				continue;
			}
			end = text.IndexOf(' ', i);
			if (end < 0) end = text.Length;
			words.Add(text.Substring(i, end - i));
			i = end;
		}
		return words;
	}
}
