using System;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

// Forms and the static trial settings are shared, so tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvomex.Tests
{
	/// <summary>
	/// A temporary folder of test files, removed after the test.
	/// </summary>
	public class TestFolder : IDisposable
	{
		public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "torvomex-" + Guid.NewGuid().ToString("N"));

		public TestFolder(params string[] files)
		{
			Directory.CreateDirectory(Path);
			foreach (string file in files)
				System.IO.File.WriteAllText(File(file), "x");
		}

		public string File(string name) { return System.IO.Path.Combine(Path, name); }

		public string[] Names()
		{
			string[] names = Directory.GetFiles(Path);
			for (int i = 0; i < names.Length; i++)
				names[i] = System.IO.Path.GetFileName(names[i]);
			Array.Sort(names, StringComparer.Ordinal);
			return names;
		}

		/// <summary>An MP3 file of a few bytes with a 128-byte ID3v1.1 tag at its end.</summary>
		public string Mp3v1(string name, string title, string artist, string album, string year, byte track, byte genre)
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(new byte[16], 0, 16);
			Write(ms, "TAG", 3); Write(ms, title, 30); Write(ms, artist, 30); Write(ms, album, 30);
			Write(ms, year, 4); Write(ms, "comment", 28);
			ms.WriteByte(0); ms.WriteByte(track); ms.WriteByte(genre);
			System.IO.File.WriteAllBytes(File(name), ms.ToArray());
			return File(name);
		}

		/// <summary>An MP3 file with an ID3v2.3 tag of text frames given as id, text, id, text...</summary>
		public string Mp3v2(string name, params string[] frames)
		{
			MemoryStream body = new MemoryStream();
			for (int i = 0; i < frames.Length; i += 2)
			{
				Write(body, frames[i], 4);
				body.Write(new byte[] { 0, 0, 0, (byte)(frames[i + 1].Length + 1), 0, 0, 0 }, 0, 7);
				Write(body, frames[i + 1], frames[i + 1].Length);
			}
			body.Write(new byte[10], 0, 10);
			MemoryStream ms = new MemoryStream();
			Write(ms, "ID3", 3);
			ms.Write(new byte[] { 3, 0, 0, 0, 0, 0, (byte)body.Length }, 0, 7);
			body.WriteTo(ms);
			ms.Write(new byte[16], 0, 16);
			System.IO.File.WriteAllBytes(File(name), ms.ToArray());
			return File(name);
		}

		private static void Write(Stream s, string text, int length)
		{
			byte[] bytes = new byte[length];
			Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, length), bytes, 0);
			s.Write(bytes, 0, length);
		}

		public void Dispose()
		{
			Directory.Delete(Path, true);
		}
	}

	public static class Trials
	{
		/// <summary>A registry subkey that no serial number has been written under.</summary>
		public static string NewSubKey()
		{
			return "TorvomexTest" + Guid.NewGuid().ToString("N");
		}

		/// <summary>A new subkey holding a trial begun totalDays ago, so expired today.</summary>
		public static string Expired(int totalDays)
		{
			string subKey = NewSubKey();
			Common.SerialNumber serial = Common.SerialNumber.CreateTrial();
			serial.RegDate = DateTime.Today.AddDays(-totalDays);
			Common.SerialNumberIoRegistry.Write(subKey, serial);
			return subKey;
		}
	}

	public static class Private
	{
		/// <summary>A private field of a form or panel, as its own code uses it.</summary>
		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}
	}
}
