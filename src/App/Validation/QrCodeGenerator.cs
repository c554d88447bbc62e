/*
 * Builds a QR code image from a document's identifying values and returns it as a byte array. Each
 * public method formats a pool prefix and its arguments into one text, encodes it with ZXing as a
 * 230 by 230 pixel QR code, converts the bitmap through ObtenerBitMap and then disposes it. Any
 * exception, such as a sello shorter than eight characters, makes the method return null instead
 * of bytes.
 */
using System;
using System.Drawing;
using ZXing;
using ZXing.QrCode;

namespace App.Validation
{

    internal sealed class QrCodeGenerator
    {
        public static byte[] GenerateQrCode(string rfcEmisor, string rfcReceptor, decimal importeTotal, string uuid, string sello)
        {
            try
            {
                var prefixQr = StringPool.GetString(80762);
                // Only the last eight characters of sello go into the text: for a sello
                // "ABCDEFGHIJKL" of length 12, Substring(4, 8) yields "EFGHIJKL".
                var urlQr = string.Format(StringPool.GetString(80889), prefixQr, uuid, rfcEmisor, rfcReceptor, importeTotal,
                    sello.Substring(sello.Length - 8, 8));
                
                
                var generatorQr = new BarcodeWriter();
                // ECI is disabled, so no ECI segment is written, and the character set comes from
                // the pool.
                var encodingOptionsQr = new QrCodeEncodingOptions()
                {
                    DisableECI = true,
                    CharacterSet = StringPool.GetString(81021),
                    Width = 230,
                    Height = 230
                };
                generatorQr.Options = encodingOptionsQr;
                generatorQr.Format = BarcodeFormat.QR_CODE;
                var bmp = generatorQr.Write(urlQr);
                var qrBytes = ObtenerBitMap(bmp);
                bmp.Dispose();
                return qrBytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static byte[] GenerateRetentionQrCode(string rfcEmisor, string etiquetaReceptor,string idReceptor, decimal importeTotal, string uuid, string sello)
        {
            try
            {
                var prefixQr = StringPool.GetString(81032);
                // Uses the same format string as GenerateQrCode, but with a different prefix and
                // with idReceptor in the slot that takes rfcReceptor there.
                var urlQr = string.Format(StringPool.GetString(80889), prefixQr, uuid, rfcEmisor, idReceptor, importeTotal,
                            sello.Substring(sello.Length - 8, 8));

                var generatorQr = new BarcodeWriter();
                var encodingOptionsQr = new QrCodeEncodingOptions()
                                            {
                                                DisableECI = true,
                                                CharacterSet = StringPool.GetString(81021),
                                                Width = 230,
                                                Height = 230
                                            };

                generatorQr.Options = encodingOptionsQr;
                generatorQr.Format = BarcodeFormat.QR_CODE;
                var bmp = generatorQr.Write(urlQr);
                var qrBytes = ObtenerBitMap(bmp);
                bmp.Dispose();
                return qrBytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static byte[] ObtenerBitMap(Bitmap bitmap)
        {
            var converter = new ImageConverter();
            // ImageConverter serializes the bitmap; the callers dispose the bitmap after this
            // returns.
            return (byte[]) converter.ConvertTo(bitmap, typeof (byte[]));
        }

    }
}
