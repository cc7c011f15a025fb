// Stand-in for the Boxit plug-in (a Dropbox client): the remote app folder is a local folder (BoxitClient.RemoteFolder); replies come on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Boxit
{
	public enum ROOT { app_folder }

	public class oAuthToken
	{
	}

	public class AccountInfo
	{
		public string Email;
	}

	public class MetaData
	{
		public string Path;
		public bool Is_Dir;
		public bool Is_Deleted;
		public List<MetaData> Contents = new List<MetaData>();
	}

	public class BoxitClient : MonoBehaviour
	{
		static string remoteFolder;

		// The local folder that plays the remote app folder; default: <persistentDataPath>/dropbox.
		public static string RemoteFolder {
			get { return remoteFolder ?? System.IO.Path.Combine(Application.persistentDataPath, "dropbox"); }
			set { remoteFolder = value; }
		}

		// The local folder's account name.
		public const string LocalAccount = "local@localhost";

		static long lastRequest;
		bool linked;
		readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

		public bool IsLinked { get { return linked; } }

		// No authorization page: the address of the folder that stands in for the account.
		public string ZotnipSyncURL { get { return new Uri(System.IO.Path.GetFullPath(RemoteFolder)).AbsoluteUri; } }

		/// <summary>
		/// Linking here always succeeds on the next frame, with no network and no user
		/// authorization, and ignores fail and the last argument; a real Dropbox link only
		/// completes after the user authorizes the app.
		/// </summary>
		public void Link(Action<long, oAuthToken> success, Action<long, string> fail, bool unused)
		{
			linked = true;
			Reply(id => success(id, new oAuthToken()));
		}

		public void Unlink()
		{
			linked = false;
		}

		public void EndAuthorization()
		{
			linked = false;
		}

		public void GetAccountInfo(Action<long, AccountInfo> success, Action<long, string> fail)
		{
			Reply(id => {
				if (Check(id, fail))
					success(id, new AccountInfo { Email = LocalAccount });
			});
		}

		public void GetMetaData(ROOT root, string path, Action<long, MetaData> success, Action<long, string> fail)
		{
			Reply(id => {
				if (!Check(id, fail))
					return;
				string full = Remote(path);
				if (File.Exists(full)) {
					success(id, Meta(path, false));
				} else if (Directory.Exists(full)) {
					MetaData dir = Meta(path, true);
					List<string> entries = new List<string>(Directory.GetFileSystemEntries(full));
					entries.Sort(StringComparer.Ordinal);
					foreach (string entry in entries)
						dir.Contents.Add(Meta(path.TrimEnd('/') + "/" + System.IO.Path.GetFileName(entry), Directory.Exists(entry)));
					success(id, dir);
				} else {
					Fail(id, fail, "Not found: " + path);
				}
			});
		}

		public void UploadFile(ROOT root, string localPath, string remotePath, Action<long, MetaData> success)
		{
			UploadFile(root, localPath, remotePath, success, null);
		}

		public void UploadFile(ROOT root, string localPath, string remotePath, Action<long, MetaData> success, Action<long, string> fail)
		{
			Reply(id => {
				if (!Check(id, fail))
					return;
				if (!File.Exists(localPath)) {
					Fail(id, fail, "Local file not found: " + localPath);
					return;
				}
				Copy(localPath, Remote(remotePath));
				success(id, Meta(remotePath, false));
			});
		}

		public void DownloadFile(ROOT root, string remotePath, string localPath, Action<long, string> success, Action<long, string> fail)
		{
			Reply(id => {
				if (!Check(id, fail))
					return;
				if (!File.Exists(Remote(remotePath))) {
					Fail(id, fail, "Not found: " + remotePath);
					return;
				}
				Copy(Remote(remotePath), localPath);
				success(id, localPath);
			});
		}

		void Update()
		{
			// Requests made during this frame wait for the next one.
			while (pending.Count > 0 && pending[0].Key < Time.frameCount) {
				Action next = pending[0].Value;
				pending.RemoveAt(0);
				next();
			}
		}

		void Reply(Action<long> work)
		{
			long id = ++lastRequest;
			pending.Add(new KeyValuePair<int, Action>(Time.frameCount, () => work(id)));
		}

		bool Check(long id, Action<long, string> fail)
		{
			if (!linked)
				Fail(id, fail, "Not linked.");
			return linked;
		}

		static void Fail(long id, Action<long, string> fail, string error)
		{
			if (fail != null)
				fail(id, error);
			else
				Debug.LogError("Boxit: " + error);
		}

		static string Remote(string path)
		{
			return System.IO.Path.Combine(RemoteFolder, path.TrimStart('/'));
		}

		static MetaData Meta(string path, bool isDir)
		{
			return new MetaData { Path = "/" + path.Trim('/'), Is_Dir = isDir };
		}

		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(to)));
			File.Copy(from, to, true);
		}
	}
}

namespace Boxit.Animation
{
	// The game imports this namespace and uses nothing from it.
	internal static class Unused
	{
	}
}
