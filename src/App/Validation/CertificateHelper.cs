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

		internal static readonly string NewLine = Environment.NewLine;

		public static bool ValidateCertificate(string certificatePath, string keyPath, string password, string taxId, DateTime date, string toolPath, ref string errors)
		{
			errors = "";
			string subjectTaxId = "";
			CertificateKind kind = GetKeyUsageLevel(certificatePath);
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

		public static bool RunToolWithArguments(string keyPath, string password, string toolPath, string outputPath)
		{
			string passwordFile = Path.Combine(Path.GetDirectoryName(outputPath), StringPool.GetString(84008));
			File.WriteAllText(passwordFile, password);

			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = toolPath,
				Arguments = StringPool.GetString(83823) + passwordFile + StringPool.GetString(83866) + keyPath + StringPool.GetString(83905) + outputPath + StringPool.GetString(83922),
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

		public static bool RunToolCommand(string inputPath, string toolPath, string outputPath)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = toolPath,
				Arguments = string.Format(StringPool.GetString(83925), inputPath, outputPath),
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

		private static bool SignDigest(string digestPath, string keyPath, ref string password, string toolPath, string outputPath)
		{
			if (password.Contains(StringPool.GetString(84002)))
			{
				password = password.Replace(StringPool.GetString(84002), "");
			}

			if (password.Contains(StringPool.GetString(84005)))
			{
				password = password.Replace(StringPool.GetString(84005), "");
			}

			string passwordFile = Path.Combine(Path.GetDirectoryName(keyPath), StringPool.GetString(84008));
			File.WriteAllText(passwordFile, password);

			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = toolPath,
				Arguments = string.Format(StringPool.GetString(84023), outputPath, keyPath, digestPath, passwordFile),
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

		private static bool KeyMatchesCertificate(string certificatePath, string keyPath, string password, string toolPath)
		{
			string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string convertedKeyPath = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(keyPath) + StringPool.GetString(84163));
			ProcessStartInfo startInfo = new ProcessStartInfo();
			string readError = string.Empty;
			string certificateOutput = "";
			string keyOutput = "";
			DirectoryInfo tempInfo = Directory.CreateDirectory(tempDirectory);

			if (RunToolWithArguments(keyPath, password, toolPath, convertedKeyPath) == false)
			{
				return false;
			}

			if (File.Exists(convertedKeyPath) == false)
			{
				return false;
			}

			try
			{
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
							certificateOutput = certificateReader.ReadToEnd();
						}
					}
				}
				catch (Exception)
				{
					return false;
				}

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

		private static bool CanOpenPrivateKey(string keyPath, string password, string toolPath)
		{
			string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string convertedKeyPath = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(keyPath) + StringPool.GetString(84163));
			string readError = string.Empty;
			DirectoryInfo tempInfo = Directory.CreateDirectory(tempDirectory);
			if (RunToolWithArguments(keyPath, password, toolPath, convertedKeyPath) == false)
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

		private static CertificateKind GetKeyUsageLevel(string certificatePath)
		{
			X509Certificate2 certificate = new X509Certificate2();

			try
			{
				certificate = new X509Certificate2(certificatePath);
				return GetKeyUsageLevel(certificate);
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

		public static CertificateKind GetKeyUsageLevel(X509Certificate2 certificate)
		{
			List<X509KeyUsageExtension> usages;
			int primaryScore = 0;
			int secondaryScore = 0;

			try
			{
				usages = certificate.Extensions.OfType<X509KeyUsageExtension>().ToList();

				if (usages.Count > 0)
				{
					if (string.Format(StringPool.GetString(84275), Convert.ToInt32(usages[0].KeyUsages)).ToUpper() == StringPool.GetString(84286) || string.Format(StringPool.GetString(84275), Convert.ToInt32(usages[0].KeyUsages)).ToUpper() == StringPool.GetString(84291))
					{
						secondaryScore += 1;
					}

					if (string.Format(StringPool.GetString(84275), Convert.ToInt32(usages[0].KeyUsages)).ToUpper() == StringPool.GetString(84296))
					{
						primaryScore += 1;
					}

					if ((usages[0].KeyUsages & X509KeyUsageFlags.DigitalSignature) == X509KeyUsageFlags.DigitalSignature)
					{
						secondaryScore += 1;
						primaryScore += 1;
					}

					if ((usages[0].KeyUsages & X509KeyUsageFlags.NonRepudiation) == X509KeyUsageFlags.NonRepudiation)
					{
						secondaryScore += 1;
						primaryScore += 1;
					}

					if ((usages[0].KeyUsages & X509KeyUsageFlags.DataEncipherment) == X509KeyUsageFlags.DataEncipherment)
					{
						secondaryScore += 1;
					}

					if ((usages[0].KeyUsages & X509KeyUsageFlags.KeyAgreement) == X509KeyUsageFlags.KeyAgreement)
					{
						secondaryScore += 1;
					}
				}

				if (certificate.Subject.StartsWith(StringPool.GetString(84301)))
				{
					primaryScore += 1;
				}
				else
				{
					secondaryScore += 1;
				}

				if (secondaryScore > primaryScore)
				{
					return CertificateKind.Secondary;
				}

				if (secondaryScore < primaryScore)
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

		public static string RunToolAndReadOutput(string toolPath, string firstArgument, string keyPath, string lastArgument, string intermediatePath, string outputPath)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo();
			string output = "";

			if (File.Exists(keyPath) == false)
			{
				return output;
			}

			startInfo.FileName = toolPath;
			startInfo.Arguments = StringPool.GetString(84336) + firstArgument + StringPool.GetString(84349) + keyPath + StringPool.GetString(83905) + intermediatePath + StringPool.GetString(84366) + lastArgument + StringPool.GetString(83922);
			startInfo.CreateNoWindow = true;
			startInfo.UseShellExecute = false;
			startInfo.ErrorDialog = false;

			try
			{
				using (Process firstProcess = Process.Start(startInfo))
				{
					firstProcess.WaitForExit();
				}
			}
			catch (Exception)
			{
				return "";
			}
	
			if (FileHelper.WaitForFileAvailable(intermediatePath) == false)
			{
				return output;
			}

			startInfo.FileName = toolPath;
			startInfo.Arguments = StringPool.GetString(84373) + intermediatePath + StringPool.GetString(83905) + outputPath + StringPool.GetString(83922);
			startInfo.CreateNoWindow = true;
			startInfo.UseShellExecute = false;
			startInfo.ErrorDialog = false;

			try
			{
				using (Process secondProcess = Process.Start(startInfo))
				{
					secondProcess.WaitForExit();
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
				output = output.Replace(StringPool.GetString(84410), "");
				output = output.Replace(StringPool.GetString(84413), "");
			}

			return output;
		}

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

		public static bool SignFileSafely(string inputPath, string keyPath, ref string password, string outputPath, ref string error, string toolPath)
		{
			string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string convertedKeyPath = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(keyPath) + StringPool.GetString(84421));
			string digestPath = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(keyPath) + StringPool.GetString(84438));
			string outputDirectory = null;

			try
			{
				outputDirectory = Path.GetDirectoryName(outputPath);
				if (Directory.Exists(outputDirectory) == false)
				{
					DirectoryInfo outputInfo = Directory.CreateDirectory(outputDirectory);
				}

				DirectoryInfo tempInfo = Directory.CreateDirectory(tempDirectory);
				
				if (RunToolWithArguments(keyPath, password, toolPath, convertedKeyPath) == false)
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

				if (RunToolCommand(inputPath, toolPath, digestPath) == false)
				{
					return false;
				}

				if (File.Exists(digestPath) == false)
				{
					return false;
				}

				if (string.IsNullOrEmpty(FileHelper.ReadText(digestPath, ref error).Trim()) != false)
				{
					return false;
				}

				if (SignDigest(digestPath, convertedKeyPath, ref password, toolPath, outputPath) == false)
				{
					return false;
				}

				if (File.Exists(outputPath) == false)
				{
					return false;
				}

				if (string.IsNullOrEmpty(FileHelper.ReadText(outputPath, ref error).Trim()) != false)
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

				if (File.Exists(digestPath))
				{
					File.Delete(digestPath);
				}
			}

			return true;
		}

		public enum CertificateKind
		{
			Primary = 0,
			Secondary = 1,
			Unknown = 2
		}
	}
}
