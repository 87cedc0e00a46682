/*
 * Provides network helpers: the IPv4 address of a host, a zero-timeout liveness test for a socket,
 * and a length-announced string exchange over a NetworkStream. SendString and ReceiveString form
 * the two halves of one handshake. The sender writes a header with the UTF-8 byte count, encrypted
 * by CryptoString.EncryptAES, waits for an acknowledgement, and then writes the bytes. The
 * receiver decrypts and checks the header, acknowledges it, and reads exactly that many bytes.
 * ReceiveList decodes the received text as a JSON array that ends with a count trailer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Net.Security;
using System.IO;

namespace priraTia
{
	public static class NetTools
	{
		public static string GetIPAddress(string HostName)
		{
			string strIPAddress = "";

			if(HostName == "") Dns.GetHostName();

			IPHostEntry iph = null;

			if(HostName == "") 
				iph = Dns.GetHostEntry(Dns.GetHostName());
			else
				iph = Dns.GetHostEntry(HostName);

			// The last IPv4 (InterNetwork) address in the list wins, and the result is empty when
			// there is none. An empty HostName resolves the local machine's name.
			foreach (IPAddress ipa in iph.AddressList)
			{
				if(ipa.AddressFamily.ToString() == "InterNetwork")
					strIPAddress = ipa.ToString();
			}

			return strIPAddress;
		}

		public static bool CheckConnection(Socket client)
		{
			// Each Poll uses a zero timeout and returns at once. A readable socket whose peek
			// returns 0 bytes has been closed by the peer. The write probe sends a real zero byte,
			// which the peer receives.
			if(client.Poll(0, SelectMode.SelectError))
				return false;
			if(client.Poll(0, SelectMode.SelectRead))
			{
				byte[] buffer = new byte[1];
				try
				{
					if(client.Receive(buffer, SocketFlags.Peek) == 0)
						return false;
				}
				catch
				{
					return false;
				}
			}
			if(client.Poll(0, SelectMode.SelectWrite))
			{
				byte[] buffer = new byte[1]{ 0 };
				try
				{
					if(client.Send(buffer, SocketFlags.None) == 0)
						return false;
				}
				catch
				{
					return false;
				}
			}
			return true;
		}

		public static void SendString(NetworkStream st, string data)
		{
			try
			{
				// data = utf8
				byte[] bsize = Encoding.UTF8.GetBytes(data);
				string ssize = "FENNOFEN Data.Length=" + bsize.Length.ToString() ;
				
				// sizeinfo = aes encrypted
				ssize = CryptoString.EncryptAES(ssize, "AES_KEY_PLACEHOLDER");
				byte[] esize = Encoding.UTF8.GetBytes(ssize);
					
				// sizeinfo = send
				st.Write(esize, 0, esize.Length);

				// data size check
				byte[] bsince = new byte[100];
				// The reply must arrive in a single read of at most 100 bytes and be exactly +OK
				// or +Tamam.
				int n = st.Read(bsince, 0, 100);

				if (n <= 0)
					throw new Exception();
					
				string sinceptn = Encoding.UTF8.GetString(bsince,0, n);
				if (sinceptn != "+OK" && sinceptn != "+Tamam")
					throw new Exception();

				// send data
				st.Write(bsize, 0, bsize.Length);
			}
			catch
			{
				throw;
			}
		}

		public static string ReceiveString(NetworkStream st)
		{
			string data = "";

			try
			{
				// sizeinfo = receive
				byte[] rbytes = new byte[100];
				int n = st.Read(rbytes, 0, 100);

				if (n <= 0)
					throw new Exception();

				// sizeinfo = aes decrypted
				string sizeinfo = CryptoString.DecryptAES(Encoding.UTF8.GetString(rbytes,0, n), "AES_KEY_PLACEHOLDER");

				// sizeinfo = check
				if (!sizeinfo.StartsWith("FENNOFEN Data.Length="))
					throw new Exception();

				int dcnt = 0;
				// 21 is the length of the header prefix, so "FENNOFEN Data.Length=6" yields 6. A
				// count that cannot be parsed or is not positive throws.
				int.TryParse(sizeinfo.Substring(21), out dcnt);

				if (dcnt <= 0)
					throw new Exception();

				// sizeinfo = ok
				byte[] bsince = Encoding.UTF8.GetBytes("+OK");
				st.Write(bsince, 0, bsince.Length);

				// size data recieve
				rbytes = new byte[8192];
				n = 0;
				using (MemoryStream ms = new MemoryStream())
				{
					while(n < dcnt)
					{
						// Each read is capped at the bytes still owed, so bytes from a following
						// message are not consumed. If the stream ends early, the result is an
						// empty string rather than an exception.
						int r = st.Read(rbytes, 0, Math.Min(rbytes.Length, dcnt - n));
						if (r <= 0)
							break;
						ms.Write(rbytes, 0, r);
						n += r;
					}

					if(n == dcnt)
						data = Encoding.UTF8.GetString(ms.GetBuffer(), 0, dcnt);
				}
			}
			catch
			{
				data = "";
				throw;
			}
			
			return data;
		}

		public static ArrayList ReceiveList(NetworkStream st, string tamam, string hata)
		{
			string data = ReceiveString(st);

			if(data.StartsWith(hata))
				return null;

			ArrayList list = (ArrayList)JSON.JsonDecode(data);
			if(list == null)
				return null;

			if(list.Count <= 0) 
				return null;

			// The last element must be tamam, a colon, and the number of data elements; for
			// example, four elements need tamam + ":3". The trailer is removed before returning. A
			// mismatch, an empty list or data starting with hata yields null.
			if (list[list.Count - 1].ToString() != tamam + ":" + ((long)(list.Count - 1)).ToString())
                return null;

			list.RemoveAt(list.Count - 1);

			return list;
		}
	}
}
