using System;
using System.IO;
using System.Net;

namespace PasMsg
{
	/// <summary>
	/// Downloads files from one FTP folder with one login, and reports each step through
	/// OnIncreaseStepMessage.
	/// </summary>
	public class clsFTP
	{
		public delegate void IncreaseStepMessage(string strMessage);
		public event IncreaseStepMessage OnIncreaseStepMessage;

		private string _baseAddress;
		private string _userName;
		private string _passWord;

		public clsFTP(string strBaseAddress, string strUserName, string strPassWord)
		{
			_baseAddress = strBaseAddress;
			_userName = strUserName;
			_passWord = strPassWord;
		}

		/// <summary>
		/// Copies the remote file into the local path. False when the server can't be reached or
		/// refuses the file; the local file is then not written.
		/// </summary>
		public bool download(string strRemoteName, string strLocalPath)
		{
			Step("Downloading " + strRemoteName);
			try
			{
				FtpWebRequest request = (FtpWebRequest)WebRequest.Create(_baseAddress + "/" + strRemoteName);
				request.Method = WebRequestMethods.Ftp.DownloadFile;
				request.Credentials = new NetworkCredential(_userName, _passWord);
				request.UseBinary = true;
				using (WebResponse response = request.GetResponse())
				using (Stream remote = response.GetResponseStream())
				using (MemoryStream content = new MemoryStream())
				{
					remote.CopyTo(content);
					File.WriteAllBytes(strLocalPath, content.ToArray());
				}
				Step("Downloaded " + strRemoteName);
				return true;
			}
			catch (WebException ex)
			{
				Step(strRemoteName + ": " + ex.Message);
				return false;
			}
		}

		private void Step(string strMessage)
		{
			if (OnIncreaseStepMessage != null)
			{
				OnIncreaseStepMessage(strMessage);
			}
		}
	}
}
