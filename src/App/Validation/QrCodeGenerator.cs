using System;
using System.Drawing;
using ZXing;
using ZXing.QrCode;

namespace App.Validation
{

    internal sealed class QrCodeGenerator
    {
        public static byte[] GenerateQrCode(string template, string cifIssuer, decimal importeTotal, string numberSerie, string idFishFactura)
        {
            try
            {
                var prefixQr = StringPool.GetString(80762);
                var urlQr = string.Format(StringPool.GetString(80889), prefixQr, numberSerie, template, cifIssuer, importeTotal,
                    idFishFactura.Substring(idFishFactura.Length - 8, 8));
                
                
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
                var abytes = ObtenerBitMap(bmp);
                bmp.Dispose();
                return abytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static byte[] GenerateTaggedQrCode(string template, string nifReceptorIssuer,string nifIssuerReceptor, decimal importeTotal, string numberSerie, string idFishFactura)
        {
            try
            {
                var prefixQr = StringPool.GetString(81032);
                var urlQr = string.Format(StringPool.GetString(80889), prefixQr, numberSerie, template, nifIssuerReceptor, importeTotal,
                            idFishFactura.Substring(idFishFactura.Length - 8, 8));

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
                var abytes = ObtenerBitMap(bmp);
                bmp.Dispose();
                return abytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static byte[] ObtenerBitMap(Bitmap fBMP)
        {
            var converter = new ImageConverter();
            return (byte[]) converter.ConvertTo(fBMP, typeof (byte[]));
        }

    }
}
