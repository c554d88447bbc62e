using System;
using System.IO;
using System.Threading;


namespace App.Validation
{
    internal sealed class FileHelper
    {
        public static byte[] ReadBytes(string file)
        {
            return File.ReadAllBytes(file);
        }
        /// <summary>
        /// Does nothing when the file is missing. File.Delete can still throw, for example when the
        /// file is in use.
        /// </summary>
        public static void DeleteFile(string file)
        {
            bool exists = File.Exists(file);
            if (exists)
            {
                File.Delete(file);
            }
        }
        /// <summary>
        /// Comprueba que un fichero tenga la extension indicada
        /// </summary>
        /// <param name="file">Nombre del Fichero a comprobar</param>
        /// <param name="extension">Extensión sin punto</param>
        /// <returns>Verdadero si tiene la extension indicada</returns>
        public static bool HasExtension(string file, string extension)
        {
            if (string.IsNullOrEmpty(file))
                return false;
            try
            {
                // The pooled prefix is prepended because extension comes without it. The
                // comparison ignores case.
                return (Path.GetExtension(file).Equals(StringPool.GetString(80619) + extension, StringComparison.OrdinalIgnoreCase));
            }
            catch (ArgumentException) // si el nombre del fichero contiene caracteres ilegales
            {
                return false;
            }
        }
        /// <summary>
        /// Comprueba si el fichero indicado existe y tiene la extension indicada
        /// </summary>
        /// <param name="file">Nombre del fichero a comprobar</param>
        /// <param name="ext">Extensión del fichero sin punto</param>
        /// <returns>Verdadero si todo se cumple</returns>
        public static bool FileExistsWithExtension(string file, string ext)
        {
            // The disk is touched only when the extension already matches.
            return (HasExtension(file, ext) ? File.Exists(file) : false);
        }
        /// <summary>
        ///     Lee un fichero
        /// </summary>
        /// <param name="file">Ruta del fichero</param>
        /// <param name="strError">Mensaje de error</param>
        /// <returns>Devuelve el contenido del fichero</returns>
        public static string ReadText(string file, ref string strError)
        {
            // An empty file and a failure both return "". strError is written only on failure, so
            // callers must reset it and inspect it to tell them apart.
            string ret = "";
            try
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    ret = sr.ReadToEnd();
                    sr.Close();
                }

                return ret;
            }
            catch (Exception exception)
            {
                strError = string.Format(StringPool.GetString(80622), Path.GetFileName(file), Environment.NewLine, exception.Message);
                return "";
            }
            finally
            {
                ret = null;
            }
        }
        /// <summary>
        /// Comprueba si se puede abrir un fichero
        /// </summary>
        /// <param name="file">Ruta al fichero</param>
        /// <returns>Verdadero si se puede abrir en modo lectura</returns>
        public static bool IsFileAvailable(string file)
        {
            try
            {
                // FileShare.None fails while any other handle is open, so this tests exclusive
                // access. The handle is released at once, so the result holds only at the moment
                // of the check.
                using (FileStream fileStream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None))
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        ///     Espera hasta un minuto a que se pueda abrir un fichero
        /// </summary>
        /// <param name="file">Ruta al fichero</param>
        /// <returns>Verdadero si se puede abrir en modo lectura</returns>
        public static bool WaitForFileAvailable(string file)
        {
            // Polls every 3000 ms until more than one minute has passed. At 60 s the elapsed time
            // is exactly 1.0 minute, which is not above 1, so it sleeps again and gives up at
            // about 63 s. That is roughly 22 attempts.
            try
            {
                bool ret = false;
                var startTime = DateTime.Now;
                do
                {
                    if (IsFileAvailable(file))
                    {  // fichero desbloqueado puedo abrir         
                        ret = true;
                        break;
                    }
                    else
                    {
                        var currentTime = DateTime.Now;
                        if ((currentTime - startTime).TotalMinutes > 1)     // 1 minuto
                        {
                            ret = false;
                            break;

                        }
                        else
                        {
                            Thread.Sleep(3000);
                        }
                    }
                } while (true);

                return ret;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     Guarda un array de bytes en un fichero
        /// </summary>
        /// <param name="file">Ruta del fichero</param>
        /// <param name="bytes">Array de Bytes a Volcar al Fichero</param>
        /// <returns></returns>
        public static bool WriteBytes(string file, byte[] bytes)
        {
            // FileMode.Create truncates an existing file. Any failure, including null bytes, goes
            // only to the console and returns false.
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                return true;
            }
            catch (Exception exception)
            {
                Console.WriteLine(StringPool.GetString(80697), exception.ToString());
            }
            return false;
        }
    }
}
