/*
 * Sends a login request and reports whether the server accepted it. Under a lock it MD5-hashes the
 * password and account into uppercase hex and concatenates them, with the settings, version data
 * and extra arguments, between looked-up text pieces. It encodes that body, posts it with the
 * shared webClient to Urls.Login, normalizes the reply and compares it with known responses.
 * Exceptions are logged and give false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using galnelix;

namespace App.Updates
{
	internal partial class DynamicHtmlBinder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool RequestLogin(string account, string password, string s, string u, string v, string x, string y, string @as, string by)
		{
			// The lock serializes callers that share webClient, whose headers are changed on every
			// call.
			lock (syncRoot)
			{
				Boolean loggedIn = false;
				try
				{
					byte[] passwordBytes = Encoding.Default.GetBytes(password);
					// The same MD5 instance hashes the password and then the account.
					System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
					byte[] hash = md5.ComputeHash(passwordBytes);
					// BitConverter.ToString joins the hex byte pairs with hyphens, and a looked-up
					// substring is removed from that text.
					password = BitConverter.ToString(hash).Replace(Strings.Lookup.Get(73530), "");
					password = password.ToUpper();
					byte[] accountBytes = Encoding.Default.GetBytes(account);
					hash = md5.ComputeHash(accountBytes);
					string accountHash = BitConverter.ToString(hash).Replace(Strings.Lookup.Get(73536), "");
					accountHash = accountHash.ToUpper();
					// Entries alternate between a looked-up literal and a value, and a final
					// literal closes the body.
					String[] requestParts = {
						Strings.Lookup.Get(73542),
						ConvertValue(ReadSetting(Strings.Lookup.Get(73556))),
						Strings.Lookup.Get(73570),
						account,
						Strings.Lookup.Get(73594),
						password,
						Strings.Lookup.Get(73618),
						UserInfo.SoftwareAgency,
						Strings.Lookup.Get(73638),
						UserInfo.SoftwareVersionLocal,
						Strings.Lookup.Get(73660),
						s,
						Strings.Lookup.Get(73678),
						u,
						Strings.Lookup.Get(73690),
						v,
						Strings.Lookup.Get(73708),
						x,
						Strings.Lookup.Get(73738),
						accountHash,
						Strings.Lookup.Get(73752),
						y,
						Strings.Lookup.Get(73776),
						@as,
						Strings.Lookup.Get(73796),
						by,
						Strings.Lookup.Get(73818)
					};
					string requestData = string.Concat(requestParts);
					byte[] requestBytes = Encoding.GetEncoding(Strings.Lookup.Get(73824)).GetBytes(requestData);
					webClient.Headers.Add(Strings.Lookup.Get(73834), Strings.Lookup.Get(73862));
					WriteLog(Strings.Lookup.Get(73932));

					ApplyConnectionSetting(false);
					byte[] responseBytes = webClient.UploadData(Urls.Login, Strings.Lookup.Get(73960), requestBytes);

					string response = Encoding.UTF8.GetString(responseBytes);
					response = NormalizeResponse(response);
					WriteLog(string.Concat(Strings.Lookup.Get(73972), response));

					// Only the first match returns true; every other known reply and any
					// unrecognized one leaves false and shows a message.
					if (response == Strings.Lookup.Get(74000))
					{
						loggedIn = true;
					}

					else if (response == Strings.Lookup.Get(74010))
					{
						System.Windows.Forms.MessageBox.Show(Strings.Lookup.Get(74034));
					}

					else if (response == Strings.Lookup.Get(74052))
					{
						ShowMessage(Strings.Lookup.Get(74080));
					}

					else if (response == Strings.Lookup.Get(74110))
					{
						ShowMessage(Strings.Lookup.Get(74140));
					}

					else
					{
						ShowMessage(Strings.Lookup.Get(74176));
					}
				}

				catch (Exception ex)
				{
					// Any failure, such as a network error from UploadData, is logged with the
					// full exception text.
					WriteLog(string.Concat(Strings.Lookup.Get(74202), ex.ToString()));
					loggedIn = false;
				}

				return loggedIn;
			}
		}
	}
}
