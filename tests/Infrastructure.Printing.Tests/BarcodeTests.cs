using System;
using System.Drawing;
using System.Text;
using Infrastructure.Printing.Barcode;
using Xunit;
using ZXing;

namespace Infrastructure.Printing.Tests
{
    public class BarcodeTests
    {
        private static Bitmap Draw(TYPE type, string data, int width)
        {
            using (var barcode = new Barcode.Barcode { Alignment = AlignmentPositions.CENTER, IncludeLabel = false, RotateFlipType = RotateFlipType.RotateNoneFlipNone })
            {
                return new Bitmap(barcode.Encode(type, data, Color.Black, Color.White, width, 35));
            }
        }

        [Fact]
        public void Encode_UpcA_DrawsTheModulesOfTheDigitsAndTheirCheckDigit()
        {
            // 03600029145 takes the check digit 2: start guard, six L codes, centre guard, six R
            // codes, end guard.
            const string expected = "101" + "0001101" + "0111101" + "0101111" + "0001101" + "0001101" + "0001101"
                + "01010" + "1101100" + "1110100" + "1100110" + "1011100" + "1001110" + "1101100" + "101";

            using (var image = Draw(TYPE.UPCA, "036000291450", 95))
            {
                var modules = new StringBuilder();
                for (int x = 0; x < image.Width; x++)
                    modules.Append(image.GetPixel(x, 17).R < 128 ? '1' : '0');

                Assert.Equal(expected, modules.ToString());
            }
        }

        [Fact]
        public void Encode_Code128C_IsReadBackAsTheSameDigits()
        {
            using (var image = Draw(TYPE.CODE128C, "00012345", 240))
            {
                var result = new BarcodeReader().Decode(image);

                Assert.NotNull(result);
                Assert.Equal(BarcodeFormat.CODE_128, result.BarcodeFormat);
                Assert.Equal("00012345", result.Text);
            }
        }

        [Theory]
        [InlineData(TYPE.UPCA, "1234")]
        [InlineData(TYPE.UPCA, "03600029145A")]
        [InlineData(TYPE.CODE128C, "123")]
        public void Encode_DataTheSymbologyCannotHold_Throws(TYPE type, string data)
        {
            Assert.Throws<Exception>(() => Draw(type, data, 120));
        }
    }
}
