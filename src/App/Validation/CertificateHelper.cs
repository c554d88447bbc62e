/*
 * Validates a certificate and its private key against an expected subject identifier and dates,
 * and builds PFX files from them. It loads certificates with X509Certificate2 and runs an external
 * tool at a caller-given path to convert keys, compare keys, sign data and export.
 * ValidateCertificate runs every check and joins the failure messages; the key checks first
 * convert the key to a PEM file in a fresh temporary folder through ConvertKeyToPem. The tool
 * runners report success whenever the process starts and exits, so callers judge the result by
 * whether the expected output file exists and is non-blank. Most methods catch exceptions and
 * return false, "", null or Unknown instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

namespace App.Validation
{
	internal sealed class CertificateHelper
	{
		public CertificateHelper()
		{
		}

		/// <summary>
		/// Put in front of every failure message except the tax-id one when ValidateCertificate
		/// joins them.
		/// </summary>
		internal static readonly string NewLine = Environment.NewLine;

		/// <summary>
		/// Runs all six checks even after one fails, so errors ends up holding every problem at
		/// once, and it returns true only when no message was added. The tax-id message is added
		/// without a leading NewLine, so when only later checks fail, errors starts with a line
		/// break. Each check reopens the certificate from its path. The key is converted twice,
		/// once by CanOpenPrivateKey and once by KeyMatchesCertificate.
		/// </summary>
		public static bool ValidateCertificate(string certificatePath, string keyPath, string password, string taxId, DateTime date, string toolPath, ref string errors)
		{
			errors = "";
			string subjectTaxId = "";
			CertificateKind kind = GetCertificateKind(certificatePath);
			// subjectTaxId receives the value read from the subject, so the message can show both
			// the expected and the found value.
			bool taxIdMatches = MatchesSubjectName(certificatePath, taxId, ref subjectTaxId);

			if (taxIdMatches == false)
			{
				errors += string.Format(StringPool.GetString(83155), taxId, subjectTaxId);
			}

			bool validNow = IsValidNow(certificatePath);

			if (validNow == false)
			{
				errors += NewLine + StringPool.GetString(83291);
			}

			bool validOnDate = IsValidOn(certificatePath, date);

			if (validOnDate == false)
			{
				errors += NewLine + StringPool.GetString(83412);
			}

			// Unknown also fails this check, including when the certificate could not be loaded.
			if (kind != CertificateKind.Primary)
			{
				errors += NewLine + StringPool.GetString(83564);
			}

			bool keyOpens = CanOpenPrivateKey(keyPath, password, toolPath);

			if (keyOpens == false)
			{
				errors += NewLine + StringPool.GetString(83645);
			}

			bool keyMatches = KeyMatchesCertificate(certificatePath, keyPath, password, toolPath);

			if (keyMatches == false)
			{
				errors += NewLine + StringPool.GetString(83742);
			}

			return errors == "";
		}

		/// <summary>
		/// Returns true whenever the tool starts and exits, whatever its exit code, so callers
		/// check that pemPath exists and is non-blank. The password is handed over in a file in
		/// pemPath's folder, which the finally block removes even when the start fails.
		/// WriteAllText sits outside the try, so a write failure reaches the caller as an
		/// exception.
		/// </summary>
		public static bool ConvertKeyToPem(string keyPath, string password, string toolPath, string pemPath)
		{
			string passwordFile = Path.Combine(Path.GetDirectoryName(pemPath), StringPool.GetString(84008));
			File.WriteAllText(passwordFile, password);

			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = toolPath,
				Arguments = StringPool.GetString(83823) + passwordFile + StringPool.GetString(83866) + keyPath + StringPool.GetString(83905) + pemPath + StringPool.GetString(83922),
				CreateNoWindow = true,
				UseShellExecute = false,
				ErrorDialog = false
			};

			try
			{
				using (Process process = Process.Start(startInfo))
				{
					process.WaitForExit();
				}
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (File.Exists(passwordFile))
				{
					File.Delete(passwordFile);
				}
			}

			return true;
		}

		/// <summary>
		/// As with ConvertKeyToPem, true only means the process ran; CreatePfx checks the PEM file
		/// afterwards.
		/// </summary>
		public static bool ConvertCertificateToPem(string certificatePath, string toolPath, string pemPath)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = toolPath,
				Arguments = string.Format(StringPool.GetString(83925), certificatePath, pemPath),
				CreateNoWindow = true,
				UseShellExecute = false,
				ErrorDialog = false
			};

			try
			{
				using (Process process = Process.Start(startInfo))
				{
					process.WaitForExit();
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Removes two pool strings from the password before writing it to the password file.
		/// Because password is passed by ref, the caller (through CreatePfx) sees the stripped
		/// value afterwards. The password file uses the same name and folder rule as in
		/// ConvertKeyToPem, here keyed to keyPemPath's folder.
		/// </summary>
		private static bool ExportPfx(string certificatePemPath, string keyPemPath, ref string password, string toolPath, string pfxPath)
		{
			if (password.Contains(StringPool.GetString(84002)))
			{
				password = password.Replace(StringPool.GetString(84002), "");
			}

			if (password.Contains(StringPool.GetString(84005)))
			{
				password = password.Replace(StringPool.GetString(84005), "");
			}

			string passwordFile = Path.Combine(Path.GetDirectoryName(keyPemPath), StringPool.GetString(84008));
			File.WriteAllText(passwordFile, password);

			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = toolPath,
				Arguments = string.Format(StringPool.GetString(84023), pfxPath, keyPemPath, certificatePemPath, passwordFile),
				CreateNoWindow = true,
				UseShellExecute = false,
				ErrorDialog = false
			};

			try
			{
				using (Process process = Process.Start(startInfo))
				{
					process.WaitForExit();
				}
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (File.Exists(passwordFile))
				{
					File.Delete(passwordFile);
				}
			}

			return true;
		}

		/// <summary>
		/// Converts the key to PEM and runs the tool twice, once on the certificate and once on the
		/// converted key, capturing standard output each time. The key matches only when both
		/// outputs are non-empty and exactly equal. A missing or blank converted key, or a failure
		/// to start either process, gives false. The finally block deletes the converted key file,
		/// and only that file.
		/// </summary>
		private static bool KeyMatchesCertificate(string certificatePath, string keyPath, string password, string toolPath)
		{
			string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string convertedKeyPath = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(keyPath) + StringPool.GetString(84163));
			ProcessStartInfo startInfo = new ProcessStartInfo();
			string readError = string.Empty;
			string certificateOutput = "";
			string keyOutput = "";
			Directory.CreateDirectory(tempDirectory);

			if (ConvertKeyToPem(keyPath, password, toolPath, convertedKeyPath) == false)
			{
				return false;
			}

			if (File.Exists(convertedKeyPath) == false)
			{
				return false;
			}

			try
			{
				// ReadText's error text goes into readError, which is not used further; only
				// blankness matters here.
				if (string.IsNullOrEmpty(FileHelper.ReadText(convertedKeyPath, ref readError).Trim()) != false)
				{
					return false;
				}

				startInfo.FileName = toolPath;
				startInfo.Arguments = StringPool.GetString(84172) + certificatePath + StringPool.GetString(84219);
				startInfo.UseShellExecute = false;
				startInfo.RedirectStandardOutput = true;
				startInfo.WindowStyle = ProcessWindowStyle.Hidden;
				startInfo.CreateNoWindow = true;
				startInfo.ErrorDialog = false;

				try
				{
					using (Process certificateProcess = Process.Start(startInfo))
					{
						using (StreamReader certificateReader = certificateProcess.StandardOutput)
						{
							// ReadToEnd returns only when the process closes its output, so no
							// WaitForExit is needed before comparing.
							certificateOutput = certificateReader.ReadToEnd();
						}
					}
				}
				catch (Exception)
				{
					return false;
				}

				// The same startInfo is reused, so output redirection and the hidden window carry
				// over; only the arguments change to point at the converted key.
				startInfo.Arguments = StringPool.GetString(84254) + convertedKeyPath + StringPool.GetString(84219);

				try
				{
					using (Process keyProcess = Process.Start(startInfo))
					{
						using (StreamReader keyReader = keyProcess.StandardOutput)
						{
							keyOutput = keyReader.ReadToEnd();
						}
					}
				}
				catch (Exception)
				{
					return false;
				}

				if (string.IsNullOrEmpty(certificateOutput) || string.IsNullOrEmpty(keyOutput))
				{
					return false;
				}

				return certificateOutput == keyOutput;
			}
			finally
			{
				if (File.Exists(convertedKeyPath))
				{
					File.Delete(convertedKeyPath);
				}
			}
		}

		/// <summary>
		/// The key counts as openable when the conversion produces a file with some non-whitespace
		/// content, which stands in for the password being accepted. The converted file is deleted
		/// in the finally block.
		/// </summary>
		private static bool CanOpenPrivateKey(string keyPath, string password, string toolPath)
		{
			string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string convertedKeyPath = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(keyPath) + StringPool.GetString(84163));
			string readError = string.Empty;
			Directory.CreateDirectory(tempDirectory);
			if (ConvertKeyToPem(keyPath, password, toolPath, convertedKeyPath) == false)
			{
				return false;
			}

			if (File.Exists(convertedKeyPath) == false)
			{
				return false;
			}

			try
			{
				return !string.IsNullOrEmpty(FileHelper.ReadText(convertedKeyPath, ref readError).Trim());
			}
			finally
			{
				if (File.Exists(convertedKeyPath))
				{
					File.Delete(convertedKeyPath);
				}
			}
		}

		/// <summary>
		/// Any load failure, such as a missing file or an unreadable format, gives Unknown instead
		/// of an exception.
		/// </summary>
		private static CertificateKind GetCertificateKind(string certificatePath)
		{
			X509Certificate2 certificate = new X509Certificate2();

			try
			{
				certificate = new X509Certificate2(certificatePath);
				return GetCertificateKind(certificate);
			}
			catch (Exception)
			{
				return CertificateKind.Unknown;
			}
			finally
			{
				certificate = null;
			}
		}

		/// <summary>
		/// Scores the certificate for two kinds and returns the higher one: Secondary when the fiel
		/// score wins, Primary when the csd score wins, and Unknown on a tie or an exception. Only
		/// the first key-usage extension is read. Example: with neither formatted-value comparison
		/// matching, flags DigitalSignature|NonRepudiation|DataEncipherment, and a subject not
		/// starting with the prefix, fiel = 1+1+1+1 = 4 and csd = 1+1 = 2, so the result is
		/// Secondary.
		/// </summary>
		public static CertificateKind GetCertificateKind(X509Certificate2 certificate)
		{
			List<X509KeyUsageExtension> keyUsages;
			int csdScore = 0;
			int fielScore = 0;

			try
			{
				keyUsages = certificate.Extensions.OfType<X509KeyUsageExtension>().ToList();

				if (keyUsages.Count > 0)
				{
					// The key-usage flags are formatted as an integer with a pool format string
					// and compared, upper-cased, to fixed values; an exact match adds a point for
					// one kind.
					if (string.Format(StringPool.GetString(84275), Convert.ToInt32(keyUsages[0].KeyUsages)).ToUpper() == StringPool.GetString(84286) || string.Format(StringPool.GetString(84275), Convert.ToInt32(keyUsages[0].KeyUsages)).ToUpper() == StringPool.GetString(84291))
					{
						fielScore += 1;
					}

					if (string.Format(StringPool.GetString(84275), Convert.ToInt32(keyUsages[0].KeyUsages)).ToUpper() == StringPool.GetString(84296))
					{
						csdScore += 1;
					}

					if ((keyUsages[0].KeyUsages & X509KeyUsageFlags.DigitalSignature) == X509KeyUsageFlags.DigitalSignature)
					{
						fielScore += 1;
						csdScore += 1;
					}

					if ((keyUsages[0].KeyUsages & X509KeyUsageFlags.NonRepudiation) == X509KeyUsageFlags.NonRepudiation)
					{
						fielScore += 1;
						csdScore += 1;
					}

					if ((keyUsages[0].KeyUsages & X509KeyUsageFlags.DataEncipherment) == X509KeyUsageFlags.DataEncipherment)
					{
						fielScore += 1;
					}

					if ((keyUsages[0].KeyUsages & X509KeyUsageFlags.KeyAgreement) == X509KeyUsageFlags.KeyAgreement)
					{
						fielScore += 1;
					}
				}

				// Every certificate gets exactly one point here, for whichever kind the subject
				// prefix points to.
				if (certificate.Subject.StartsWith(StringPool.GetString(84301)))
				{
					csdScore += 1;
				}
				else
				{
					fielScore += 1;
				}

				if (fielScore > csdScore)
				{
					return CertificateKind.Secondary;
				}

				if (fielScore < csdScore)
				{
					return CertificateKind.Primary;
				}

				return CertificateKind.Unknown;
			}
			catch (Exception)
			{
				return CertificateKind.Unknown;
			}
			finally
			{
				certificate = null;
			}
		}

		/// <summary>
		/// Both bounds are strict, so a date equal to NotBefore or NotAfter counts as outside.
		/// DateTime comparison uses ticks only, and NotBefore/NotAfter are local times, so date
		/// should be local as well.
		/// </summary>
		private static bool IsValidOn(string certificatePath, DateTime date)
		{
			try
			{
				X509Certificate2 certificate = new X509Certificate2(certificatePath);
				if (date > certificate.NotBefore)
				{
					if (date < certificate.NotAfter)
					{
						return true;
					}
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static bool IsValidOn(X509Certificate2 certificate, DateTime date)
		{
			try
			{
				if (date > certificate.NotBefore)
				{
					if (date < certificate.NotAfter)
					{
						return true;
					}
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Same strict window test as IsValidOn, using the current local time.
		/// </summary>
		private static bool IsValidNow(string certificatePath)
		{
			try
			{
				X509Certificate2 certificate = new X509Certificate2(certificatePath);
				if (DateTime.Now > certificate.NotBefore)
				{
					if (DateTime.Now < certificate.NotAfter)
					{
						return true;
					}
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Splits the subject on commas and takes the first part starting with the pool prefix.
		/// From there it reads exactly 13 characters after the separator, skipping one leading pool
		/// character if present. A part too short for 13 characters throws, which gives false with
		/// found left as "". The comparison ignores case, and found is upper-cased for display.
		/// </summary>
		public static bool MatchesSubjectName(X509Certificate2 certificate, string expected, ref string found)
		{
			found = "";

			try
			{
				string[] parts = certificate.Subject.Split(',');
				string part;

				for (int index = 0; index < parts.Length; index++)
				{
					part = parts[index];
					if (part.Trim().StartsWith(StringPool.GetString(84308)))
					{
						int start = -1;
						start = part.IndexOf(StringPool.GetString(84333)) + 1;
						if (part.Substring(start, 1) == StringPool.GetString(83922))
						{
							start++;
						}

						found = part.Substring(start, 13).Trim().ToUpper();
						break;
					}
				}

				return expected.Equals(found, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Wraps the certificate overload; a load failure gives false and leaves found as "".
		/// </summary>
		private static bool MatchesSubjectName(string certificatePath, string expected, ref string found)
		{
			found = "";
		
			try
			{
				X509Certificate2 certificate = new X509Certificate2(certificatePath);
				return MatchesSubjectName(certificate, expected, ref found);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static string DecodeSerialNumber(string certificatePath)
		{
			try
			{
				X509Certificate2 certificate = new X509Certificate2(certificatePath);
				return DecodeSerialNumber(certificate);
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Reads the hex serial two digits at a time and turns each pair into one character.
		/// Example: "4142" gives 0x41 = 65 and 0x42 = 66, that is "AB". An odd-length serial makes
		/// the last Substring(0, 2) throw, and the method returns "".
		/// </summary>
		public static string DecodeSerialNumber(X509Certificate2 certificate)
		{
			string remaining;
			string character;
			string decoded;

			try
			{
				remaining = certificate.SerialNumber;
				character = "";
				decoded = "";
				while(remaining.Length > 0)
				{
					character = Convert.ToChar(Convert.ToUInt32(remaining.Substring(0, 2), 16)).ToString();
					decoded += character;
					remaining = remaining.Substring(2, remaining.Length - 2);
				}

				return decoded;
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Returns the DER bytes of the certificate as Base64, or "" if it cannot be loaded.
		/// </summary>
		public static string GetCertificateBase64(string certificatePath)
		{
			try
			{
				X509Certificate2 certificate = new X509Certificate2(certificatePath);
				return Convert.ToBase64String(certificate.GetRawCertData());
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Makes two tool runs: the first signs inputPath with keyPath and the given digest option
		/// into signaturePath, and the second encodes that signature into outputPath. After each
		/// run, the method waits for the produced file through FileHelper.WaitForFileAvailable. It
		/// returns "" when the key is missing, a process fails to start, or a file never becomes
		/// available. Reading outputPath is not guarded, so an exception there reaches the caller.
		/// </summary>
		public static string SignAndReadBase64(string toolPath, string digestOption, string keyPath, string inputPath, string signaturePath, string outputPath)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo();
			string output = "";

			if (File.Exists(keyPath) == false)
			{
				return output;
			}

			startInfo.FileName = toolPath;
			startInfo.Arguments = StringPool.GetString(84336) + digestOption + StringPool.GetString(84349) + keyPath + StringPool.GetString(83905) + signaturePath + StringPool.GetString(84366) + inputPath + StringPool.GetString(83922);
			startInfo.CreateNoWindow = true;
			startInfo.UseShellExecute = false;
			startInfo.ErrorDialog = false;

			try
			{
				using (Process signProcess = Process.Start(startInfo))
				{
					signProcess.WaitForExit();
				}
			}
			catch (Exception)
			{
				return "";
			}
	
			if (FileHelper.WaitForFileAvailable(signaturePath) == false)
			{
				return output;
			}

			startInfo.FileName = toolPath;
			startInfo.Arguments = StringPool.GetString(84373) + signaturePath + StringPool.GetString(83905) + outputPath + StringPool.GetString(83922);
			startInfo.CreateNoWindow = true;
			startInfo.UseShellExecute = false;
			startInfo.ErrorDialog = false;

			try
			{
				using (Process encodeProcess = Process.Start(startInfo))
				{
					encodeProcess.WaitForExit();
				}
			}
			catch (Exception)
			{
				return "";
			}

			if (FileHelper.WaitForFileAvailable(outputPath) == false)
			{
				return output;
			}

			using (StreamReader reader = new StreamReader(outputPath))
			{
				output = reader.ReadToEnd();
				// Two pool strings are removed from the encoded text, so the result comes back as
				// a single run of text.
				output = output.Replace(StringPool.GetString(84410), "");
				output = output.Replace(StringPool.GetString(84413), "");
			}

			return output;
		}

		/// <summary>
		/// Uses the same subject parsing as MatchesSubjectName but keeps everything after the
		/// separator instead of a fixed 13 characters. Returns null when no part has the prefix or
		/// when parsing throws.
		/// </summary>
		public static string GetCommonName(X509Certificate2 certificate)
		{
			string commonName = null;

			try
			{
				string[] parts = certificate.Subject.Split(',');
				string part;

				for (int index = 0; index < parts.Length; index++)
				{
					part = parts[index];
					if (part.Trim().StartsWith(StringPool.GetString(84416)))
					{
						int start = -1;

						start = part.IndexOf(StringPool.GetString(84333)) + 1;
						if (part.Substring(start, 1) == StringPool.GetString(83922))
						{
							start++;
						}

						commonName = part.Substring(start).Trim();
						break;
					}
				}

				return commonName;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Builds pfxPath in order: create its folder, convert the key and then the certificate to
		/// PEM in a fresh temporary folder, and export both. After each step, the output file must
		/// exist and hold non-blank text. Both temporary file names come from keyPath's file name.
		/// Tool failures return false without adding text to error. ReadText problems and
		/// exceptions are appended to error. The two PEM files are always deleted, and password may
		/// come back stripped by ExportPfx.
		/// </summary>
		public static bool CreatePfx(string certificatePath, string keyPath, ref string password, string pfxPath, ref string error, string toolPath)
		{
			string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string convertedKeyPath = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(keyPath) + StringPool.GetString(84421));
			string certificatePemPath = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(keyPath) + StringPool.GetString(84438));
			string pfxDirectory = null;

			try
			{
				pfxDirectory = Path.GetDirectoryName(pfxPath);
				if (Directory.Exists(pfxDirectory) == false)
				{
					Directory.CreateDirectory(pfxDirectory);
				}

				Directory.CreateDirectory(tempDirectory);
				
				if (ConvertKeyToPem(keyPath, password, toolPath, convertedKeyPath) == false)
				{
					return false;
				}

				if (File.Exists(convertedKeyPath) == false)
				{
					return false;
				}

				if (string.IsNullOrEmpty(FileHelper.ReadText(convertedKeyPath, ref error).Trim()) != false)
				{
					return false;
				}

				if (ConvertCertificateToPem(certificatePath, toolPath, certificatePemPath) == false)
				{
					return false;
				}

				if (File.Exists(certificatePemPath) == false)
				{
					return false;
				}

				if (string.IsNullOrEmpty(FileHelper.ReadText(certificatePemPath, ref error).Trim()) != false)
				{
					return false;
				}

				if (ExportPfx(certificatePemPath, convertedKeyPath, ref password, toolPath, pfxPath) == false)
				{
					return false;
				}

				if (File.Exists(pfxPath) == false)
				{
					return false;
				}

				// The PFX is binary, so this only confirms that ReadText found some non-whitespace
				// content.
				if (string.IsNullOrEmpty(FileHelper.ReadText(pfxPath, ref error).Trim()) != false)
				{
					return false;
				}
			}
			catch (Exception exception)
			{
				error = error + exception.Message;
				return false;
			}
			finally
			{
				if (File.Exists(convertedKeyPath))
				{
					File.Delete(convertedKeyPath);
				}

				if (File.Exists(certificatePemPath))
				{
					File.Delete(certificatePemPath);
				}
			}

			return true;
		}

		/// <summary>
		/// Primary is the kind ValidateCertificate requires. Unknown covers ties and load failures
		/// alike.
		/// </summary>
		public enum CertificateKind
		{
			Primary = 0,
			Secondary = 1,
			Unknown = 2
		}
	}
}
