/*
 * Checks the CDataConvert conversions: text to typed values, serialization round trips, images to
 * JPEG bytes and back, and JSON text to a Hashtable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using BranoRen.Commons.Common;
using Xunit;

namespace Tests
{
    public class CDataConvertTests
    {
        [Fact]
        public void ConToValueConvertsOrGivesTheDefault()
        {
            Assert.Equal(12, CDataConvert.ConToValue<int>("12"));
            // Text that does not parse gives default(int), 0, instead of throwing.
            Assert.Equal(0, CDataConvert.ConToValue<int>("x"));
        }

        [Fact]
        public void ObjectToBytesAndBackKeepsTheObject()
        {
            List<string> list = new List<string> { "a", "b" };
            Assert.Equal(list, CDataConvert.BytesToObject(CDataConvert.ObjectToBytes(list)));
        }

        [Fact]
        public void ImageToJpegBytesAndBack()
        {
            byte[] bytes = CDataConvert.GetImageByte(new Bitmap(4, 3));
            // FF D8 is the JPEG start-of-image marker, so the bytes are JPEG even though the
            // bitmap was made in memory.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { bytes[0], bytes[1] });
            Image image = CDataConvert.GetByteToImage(bytes);
            Assert.Equal(new Size(4, 3), image.Size);
        }

        [Fact]
        public void GetHashTableByJsonReadsTheMembers()
        {
            Hashtable table = CDataConvert.GetHashTableByJson("{\"a\":1,\"b\":\"x\"}");
            Assert.Equal(2, table.Count);
            // Whole numbers come back boxed as long, so 1L is needed; a boxed int 1 would not be
            // equal.
            Assert.Equal(1L, table["a"]);
            Assert.Equal("x", table["b"]);
        }
    }
}
