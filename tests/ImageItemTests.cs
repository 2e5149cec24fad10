/*
 * Builds JPEG files with a hand-written EXIF block and checks the display text that
 * ImageItem.GetImageItem derives from its tags. Small helpers turn a tag and a value into an Entry
 * of the matching TIFF type. Tiff lays out three IFDs and a trailing data area in little-endian
 * order, and patches the IFD0 pointer entries with the computed offsets of the EXIF and GPS IFDs.
 * JpegWithExif then inserts that block as an APP1 segment right behind the start marker of an 8 by
 * 8 bitmap encoded by GDI+. Each test writes its JPEG to the temp folder and deletes it in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using TORTEZA.DalvoNix;
using Xunit;

namespace MailMigration.Tests
{
    /// <summary>
    /// ImageItem.GetImageItem reads the EXIF tags of a JPEG whose EXIF segment is written here.
    /// </summary>
    public class ImageItemTests
    {
        // One IFD entry: tag, type, count and the value's bytes (placed after the IFDs if over 4).
        private class Entry
        {
            public ushort Tag, Type;
            public uint Count;
            /// <summary>
            /// Holds the raw little-endian bytes; a value of four bytes or fewer is written inline
            /// in the entry, and a longer one goes to the data area with only its offset in the
            /// entry.
            /// </summary>
            public byte[] Value;
        }

        private static Entry Ascii(ushort p_Tag, string p_strText)
        {
            // The NUL terminator is part of both the value and Count, so "Acme" takes 5 bytes and
            // goes to the data area, while "N" takes 2 and stays inline.
            byte[] arrText = Encoding.ASCII.GetBytes(p_strText + "\0");
            return new Entry { Tag = p_Tag, Type = 2, Count = (uint)arrText.Length, Value = arrText };
        }

        private static Entry Short(ushort p_Tag, ushort p_Value)
        {
            // Type 3 is a 16-bit SHORT; its 2 bytes are padded to 4 when written.
            return new Entry { Tag = p_Tag, Type = 3, Count = 1, Value = BitConverter.GetBytes(p_Value) };
        }

        private static Entry Long(ushort p_Tag, uint p_Value)
        {
            // Type 4 is a 32-bit LONG; it is also used for the IFD pointer entries, whose value
            // Tiff replaces later.
            return new Entry { Tag = p_Tag, Type = 4, Count = 1, Value = BitConverter.GetBytes(p_Value) };
        }

        private static Entry Rationals(ushort p_Tag, params uint[] p_arrParts)
        {
            // Type 5 is RATIONAL: the parts come in numerator and denominator pairs, so six parts
            // give a Count of 3 and 24 bytes.
            return new Entry { Tag = p_Tag, Type = 5, Count = (uint)p_arrParts.Length / 2, Value = p_arrParts.SelectMany(BitConverter.GetBytes).ToArray() };
        }

        private static Entry Signed(ushort p_Tag, int p_iNumerator, int p_iDenominator)
        {
            // Type 10 is SRATIONAL: one signed numerator and denominator pair of 8 bytes, which
            // always lands in the data area.
            return new Entry { Tag = p_Tag, Type = 10, Count = 1, Value = BitConverter.GetBytes(p_iNumerator).Concat(BitConverter.GetBytes(p_iDenominator)).ToArray() };
        }

        /// <summary>
        /// A little-endian TIFF block with IFD0, the EXIF IFD (with p_arrExif after its first tag)
        /// and the GPS IFD.
        /// </summary>
        private static byte[] Tiff(Entry[] p_arrExif)
        {
            // IFD0 holds make, model, orientation and, at indexes 3 and 4, the pointers to the
            // EXIF and GPS IFDs; the EXIF IFD starts with exposure time, and the GPS IFD holds the
            // latitude reference and the latitude.
            List<Entry>[] arrIfds =
            {
                new List<Entry> { Ascii(0x010F, "Acme"), Ascii(0x0110, "Snap 9"), Short(0x0112, 6), Long(0x8769, 0), Long(0x8825, 0) },
                new List<Entry>(new[] { Rationals(0x829A, 1, 250) }.Concat(p_arrExif)),
                new List<Entry> { Ascii(0x0001, "N"), Rationals(0x0002, 52, 1, 30, 1, 15, 1) }
            };
            // Each IFD takes 2 bytes for its count, 12 per entry and 4 for the next-IFD link. With
            // four extra EXIF entries, IFD0 sits at 8 (5 entries, 66 bytes), the EXIF IFD at 74
            // (66 bytes), the GPS IFD at 140 (30 bytes), and the data area starts at 170.
            uint[] arrOffsets = new uint[3];
            uint uiNext = 8;
            for (int i = 0; i < 3; i++)
            {
                arrOffsets[i] = uiNext;
                uiNext += (uint)(2 + arrIfds[i].Count * 12 + 4);
            }
            // The pointer entries are patched only now, once the offsets are known; their Long
            // placeholders already took 4 bytes, so the layout does not shift.
            arrIfds[0][3].Value = BitConverter.GetBytes(arrOffsets[1]);
            arrIfds[0][4].Value = BitConverter.GetBytes(arrOffsets[2]);
            // Collects the out-of-line values; they are written after all the IFDs, so each
            // value's offset is the data area start plus the bytes collected before it.
            MemoryStream objData = new MemoryStream();
            BinaryWriter objOut = new BinaryWriter(new MemoryStream());
            // Writes the "II" byte order mark and the magic number 42, then offset 8, where IFD0
            // begins right after this header.
            objOut.Write(new byte[] { 0x49, 0x49, 42, 0 });
            objOut.Write(8u);
            foreach (List<Entry> lstIfd in arrIfds)
            {
                objOut.Write((ushort)lstIfd.Count);
                foreach (Entry objEntry in lstIfd)
                {
                    objOut.Write(objEntry.Tag);
                    objOut.Write(objEntry.Type);
                    objOut.Write(objEntry.Count);
                    // A value of four bytes or fewer goes inline, left-aligned and zero-padded, so
                    // a SHORT 6 becomes 06 00 00 00.
                    if (objEntry.Value.Length <= 4)
                        objOut.Write(objEntry.Value.Concat(new byte[4 - objEntry.Value.Length]).ToArray());
                    else
                    {
                        objOut.Write((uint)(uiNext + objData.Length));
                        objData.Write(objEntry.Value, 0, objEntry.Value.Length);
                    }
                }
                // A zero next-IFD link ends each IFD; readers reach the EXIF and GPS IFDs only
                // through the pointer entries.
                objOut.Write(0u);
            }
            objOut.Write(objData.ToArray());
            // Returns the writer's own stream, which already holds the copied data area.
            return ((MemoryStream)objOut.BaseStream).ToArray();
        }

        /// <summary>
        /// A small JPEG with an APP1 EXIF segment right after its start marker.
        /// </summary>
        private static byte[] JpegWithExif(params Entry[] p_arrExif)
        {
            MemoryStream objJpeg = new MemoryStream();
            // GDI+ encodes a blank 8 by 8 bitmap as an ordinary JPEG to host the segment.
            using (Bitmap objBitmap = new Bitmap(8, 8))
                objBitmap.Save(objJpeg, ImageFormat.Jpeg);
            byte[] arrJpeg = objJpeg.ToArray();
            // The APP1 payload is the Exif identifier and two NUL bytes, followed by the TIFF
            // block.
            byte[] arrExif = Encoding.ASCII.GetBytes("Exif\0\0").Concat(Tiff(p_arrExif)).ToArray();
            // The segment length counts its own two bytes but not the marker, and is written
            // big-endian; the byte casts keep the low 8 bits of each half, so a 300-byte payload
            // gives 302, written as 0x01 0x2E.
            int iLength = arrExif.Length + 2;
            // The first two bytes are the start-of-image marker; the APP1 segment goes right after
            // them, and the rest of the encoded image follows unchanged.
            return arrJpeg.Take(2).Concat(new byte[] { 0xFF, 0xE1, (byte)(iLength >> 8), (byte)iLength }).Concat(arrExif).Concat(arrJpeg.Skip(2)).ToArray();
        }

        private static string WriteJpeg(params Entry[] p_arrExif)
        {
            // Gives the file a GUID name in the temp folder; callers delete it themselves.
            string strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(strPath, JpegWithExif(p_arrExif));
            return strPath;
        }

        [Fact]
        public void ExifTagsComeBackAsDisplayText()
        {
            // Brightness and exposure bias are signed rationals; the focal plane resolutions are
            // unsigned rationals with a denominator of 1.
            string strPath = WriteJpeg(Signed(0x9203, -3, 2), Signed(0x9204, -2, 3), Rationals(0xA20E, 3000, 1), Rationals(0xA20F, 1500, 1));
            try
            {
                ImageItem objItem = new ImageItem().GetImageItem(strPath);
                Assert.Equal(new FileInfo(strPath).Length, objItem.Size);
                // Signed rationals come back as the numerator, a spaced slash and the denominator.
                Assert.Equal("-3 / 2", objItem.Brightness);
                Assert.Equal("-2 / 3", objItem.ExposureBiasValue);
                // A denominator of 1 is dropped, so 3000/1 comes back as "3000", while the
                // exposure time 1/250 keeps its slash.
                Assert.Equal("3000", objItem.FocalPlaneXResolution);
                Assert.Equal("1500", objItem.FocalPlaneYResolution);
                Assert.Equal("Acme", objItem.CameraMake);
                Assert.Equal("Snap 9", objItem.CameraModel);
                // The orientation value 6 written in Tiff is described as a clockwise 90 degree
                // rotation.
                Assert.Equal("Rotate 90 CW", objItem.Orientation);
                Assert.Equal("1 / 250", objItem.ExposureTime);
                // Degrees, minutes and seconds come from the three GPS rationals 52/1, 30/1 and
                // 15/1.
                Assert.Equal("52° 30' 15", objItem.GpsLatitude);
                Assert.Equal("North latitude", objItem.GPSLatitudeRef);
                // A tag absent from the GPS IFD leaves its property null.
                Assert.Null(objItem.GPSDestLatitudeRef);
            }
            finally
            {
                File.Delete(strPath);
            }
            // An empty path gives null rather than an exception.
            Assert.Null(new ImageItem().GetImageItem(""));
        }

        [Fact]
        public void FlashValuesOfOneAndTwoHexDigitsAreDescribed()
        {
            // 0x01 and 0x09 have one hex digit, while 0x10 and 0x41 have two; each must map to its
            // own description.
            var arrCases = new[]
            {
                Tuple.Create((ushort)0x01, "Flash fired"),
                Tuple.Create((ushort)0x09, "Flash fired, compulsory flash mode"),
                Tuple.Create((ushort)0x10, "Flash did not fire, compulsory flash mode"),
                Tuple.Create((ushort)0x41, "Flash fired, red-eye reduction mode")
            };
            foreach (var objCase in arrCases)
            {
                // Writes one JPEG per value, with the Flash tag as its only extra EXIF entry.
                string strPath = WriteJpeg(Short(0x9209, objCase.Item1));
                try
                {
                    Assert.Equal(objCase.Item2, new ImageItem().GetImageItem(strPath).FlashStatus);
                }
                finally
                {
                    File.Delete(strPath);
                }
            }
        }

        [Fact]
        public void ImageGivesItsTagsBadBytesGiveNullAndCloneCopies()
        {
            // Passes no extra EXIF entries, so only the defaults from Tiff are in the file.
            string strPath = WriteJpeg();
            ImageItem objItem;
            try
            {
                // A Bitmap opened from a file keeps the file locked until it is disposed, so it is
                // disposed inside the try, before File.Delete runs.
                using (Image objImage = new Bitmap(strPath))
                    objItem = new ImageItem().GetImageItem(objImage);
            }
            finally
            {
                File.Delete(strPath);
            }
            Assert.Equal("Snap 9", objItem.CameraModel);
            // Three bytes that are not an image give null, and so does a null Image.
            Assert.Null(new ImageItem().GetImageItem(new byte[] { 1, 2, 3 }));
            Assert.Null(new ImageItem().GetImageItem((Image)null));

            ImageItem objCopy = new ImageItem();
            // Cloning from another ImageItem copies its tag texts and reports success; the copy's
            // CellWidth comes out as -1.
            Assert.True(objCopy.Clone(objItem));
            Assert.Equal("Acme", objCopy.CameraMake);
            Assert.Equal("1 / 250", objCopy.ExposureTime);
            Assert.Equal("North latitude", objCopy.GPSLatitudeRef);
            Assert.Equal(-1, objCopy.CellWidth);
            // A string argument makes Clone return false.
            Assert.False(objCopy.Clone("not an image"));
        }
    }
}
