/*
 * Reads image metadata into ImageItem objects. Each GetImageItem overload turns its input (a file
 * path, raw bytes or an Image) into a System.Drawing image and passes it to GetImageMetaData.
 * GetImageMetaData builds a new ImageItem, sets its size and type, and walks the image's property
 * items, sending each one to a setter chosen by the item's data type; those setters store raw or
 * readable text in the tag properties. The path overload then adds name, folder, times and the
 * file's true length. The instance the methods are called on is used only for logging, and Clone
 * copies tag values from one item into another.
 */
using System;
using Logger;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;

namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// ImageItem class
    /// </summary>
    public partial class ImageItem : GenericDocumentItem
    {
        /// <summary>
        /// Each tag property holds text: either the tag's number written in decimal or a readable
        /// name picked by one of the Get mappers below. The setters are internal, so only code in
        /// this assembly, such as the setters called from GetImageMetaData, fills them through the
        /// properties; Clone writes the backing fields directly.
        /// </summary>
        public string Predictor
        {
            get { return m_Predictor; }
            internal set { m_Predictor = value; }
        }
        public string ResolutionUnit
        {
            get { return m_ResolutionUnit; }
            internal set { m_ResolutionUnit = value; }
        }

        public string RowsPerStrip
        {
            get { return m_RowsPerStrip; }
            internal set { m_RowsPerStrip = value; }
        }

        public string SampleFormat
        {
            get { return m_SampleFormat; }
            internal set { m_SampleFormat = value; }
        }

        public string SamplesPerPixel
        {
            get { return m_SamplesPerPixel; }
            internal set { m_SamplesPerPixel = value; }
        }

        public string SMaxSampleValue
        {
            get { return m_SMaxSampleValue; }
            internal set { m_SMaxSampleValue = value; }
        }

        public string SMinSampleValue
        {
            get { return m_SMinSampleValue; }
            internal set { m_SMinSampleValue = value; }
        }

        public string SoftwareUsed
        {
            get { return m_SoftwareUsed; }
            internal set { m_SoftwareUsed = value; }
        }

        /// <summary>
        /// When set from a 32-bit tag, this holds only the first strip's count, since
        /// SetSlongInt32PropertyValue reads just the first four bytes of the tag's Value.
        /// </summary>
        public string StripBytesCount
        {
            get { return m_StripBytesCount; }
            internal set { m_StripBytesCount = value; }
        }

        /// <summary>
        /// Like StripBytesCount, a value from a 32-bit tag keeps only the first offset of a
        /// multi-strip image, written as decimal text.
        /// </summary>
        public string StripOffsets
        {
            get { return m_StripOffsets; }
            internal set { m_StripOffsets = value; }
        }
        public string SceneCaptureType
        {
            get { return m_SceneCaptureType; }
            internal set { m_SceneCaptureType = value; }
        }

        public string Sharpness
        {
            get { return m_Sharpness; }
            internal set { m_Sharpness = value; }
        }

        /// <summary>
        /// When set from a 32-bit tag, this holds a name from GetT4Option, or the number as text
        /// when no single flag value matches.
        /// </summary>
        public string T4Option
        {
            get { return m_T4Option; }
            internal set { m_T4Option = value; }
        }

        /// <summary>
        /// When set from a 32-bit tag, this holds "Uncompressed" for the value 2 and the raw number
        /// as text for any other value.
        /// </summary>
        public string T6Option
        {
            get { return m_T6Option; }
            internal set { m_T6Option = value; }
        }

        public string TargetPrinter
        {
            get { return m_TargetPrinter; }
            internal set { m_TargetPrinter = value; }
        }

        public string ThreshHolding
        {
            get { return m_ThreshHolding; }
            internal set { m_ThreshHolding = value; }
        }

        public string TileByteCounts
        {
            get { return m_TileByteCounts; }
            internal set { m_TileByteCounts = value; }
        }

        public string TileLength
        {
            get { return m_TileLength; }
            internal set { m_TileLength = value; }
        }

        public string TileOffset
        {
            get { return m_TileOffset; }
            internal set { m_TileOffset = value; }
        }

        public string TileWidth
        {
            get { return m_TileWidth; }
            internal set { m_TileWidth = value; }
        }

        public string TransferRange
        {
            get { return m_TransferRange; }
            internal set { m_TransferRange = value; }
        }

        public string YCbCrPositioning
        {
            get { return m_YCbCrPositioning; }
            internal set { m_YCbCrPositioning = value; }
        }


        #region override method
        /// <summary>
        /// Clone method of object
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public override bool Clone(object source)
        {
            // Any exception is logged and turns into false, including the InvalidCastException
            // thrown when source is not an ImageItem. Fields copied before the failure stay
            // copied, so this item can be left half updated.
            try
            {
                ImageItem objSource = (ImageItem)source;
                // A null source casts to null without throwing, so it reaches this check and gives
                // false with nothing copied.
                if (objSource == null)
                    return false;
                

                // Only tag values are copied. Name, Size, SizeOnDisk, Type, FolderPath and the
                // file times are never assigned here, so they keep this item's own values.
                this.m_DateTime = objSource.DateTime;
                this.m_FocalPlaneResolutionUnit = objSource.FocalPlaneResolutionUnit;
                this.m_ISOSpeedRatings = objSource.ISOSpeedRatings;
                this.m_FocalPlaneXResolution = objSource.FocalPlaneXResolution;
                this.m_FocalPlaneYResolution = objSource.FocalPlaneYResolution;
                this.m_Compression = objSource.Compression;
                this.m_ExposureProgram = objSource.ExposureProgram;
                this.m_FileSource = objSource.FileSource;
                this.m_Artist = objSource.Artist;
                this.m_BitsPerSample = objSource.BitsPerSample;
                this.m_Copyright = objSource.Copyright;
                this.m_CameraMake = objSource.CameraMake;
                this.m_CameraModel = objSource.CameraModel;
                this.m_Aperture = objSource.Aperture;
                this.m_Brightness = objSource.Brightness;
                this.m_ColorSpace = objSource.ColorSpace;
                this.m_CompressedBitsPerPixel = objSource.CompressedBitsPerPixel;
                this.m_ComponentConfiguration = objSource.ComponentsConfiguration;
                this.m_DateTimeDigitized = objSource.DateTimeDigitized;
                this.m_SubSecTimeDigitized = objSource.SubSecTimeDigitized;
                this.m_DateTimeOriginal = objSource.DateTimeOriginal;
                this.m_SubSecTimeOriginal = objSource.SubSecTimeOriginal;
                this.m_SubSecTime = objSource.SubSecTime;
                this.m_ExposureBiasValue = objSource.ExposureBiasValue;
                this.m_ExposureTime = objSource.ExposureTime;
                this.m_FlashEnergy = objSource.FlashEnergy;
                this.m_FocalLength = objSource.FocalLength;
                this.m_FlashpixVersion = objSource.FlashpixVersion;
                this.m_LightSource = objSource.LightSource;
                this.m_MakerNote = objSource.MakerNote;
                this.m_MaxApertureValue = objSource.MaxApertureValue;
                this.m_MeteringMode = objSource.MeteringMode;
                this.m_RelatedSoundFile = objSource.RelatedSoundFile;
                this.m_SceneType = objSource.SceneType;
                this.m_SensingMethod = objSource.SensingMethod;
                this.m_ShutterSpeedValue = objSource.ShutterSpeedValue;
                this.m_SpectralSensitivity = objSource.SpectralSensitivity;
                this.m_SubjectDistance = objSource.SubjectDistance;
                this.m_SubjectLocation = objSource.SubjectLocation;
                this.m_UserComment = objSource.UserComment;
                this.m_ExifVersion = objSource.ExifVersion;
                this.m_ExtraSamples = objSource.ExtraSamples;
                this.m_FillOrder = objSource.FillOrder;
                this.m_GPSAltitude = objSource.GPSAltitude;
                this.m_GPSAltitudeRef = objSource.GPSAltitudeRef;
                this.m_GPSDestBearing = objSource.GPSDestBearing;
                this.m_GPSDestBearingRef = objSource.GPSDestBearingRef;
                this.m_GPSDestDistance = objSource.GPSDestDistance;
                this.m_GPSDestDistanceRef = objSource.GPSDestDistanceRef;
                this.m_GPSDestLatitude = objSource.GPSDestLatitude;
                this.m_GPSDestLatitudeRef = objSource.GPSDestLatitudeRef;
                this.m_GPSDestLongitude = objSource.GPSDestLongitude;
                this.m_GPSDestLongitudeRef = objSource.GPSDestLongitudeRef;
                this.m_GPSDOP = objSource.GPSDOP;
                this.m_GPSMeasureMode = objSource.GPSMeasureMode;
                this.m_GPSStatus = objSource.GPSStatus;
                this.m_GPSTimeStamp = objSource.GPSTimeStamp;
                this.m_GPSImgDirection = objSource.GPSImgDirection;
                this.m_GPSImgDirectionRef = objSource.GPSImgDirectionRef;
                this.m_GpsLatitude = objSource.GpsLatitude;
                this.m_GPSLatitudeRef = objSource.GPSLatitudeRef;
                this.m_GPSLongitude = objSource.GPSLongitude;
                this.m_GpsLongitudeRef = objSource.GpsLongitudeRef;
                this.m_GPSMapDatum = objSource.GPSMapDatum;
                this.m_GPSSpeed = objSource.GPSSpeed;
                this.m_GPSSpeedRef = objSource.GPSSpeedRef;
                this.m_GPSTrack = objSource.GPSTrack;
                this.m_GPSTrackRef = objSource.GPSTrackRef;
                this.m_GPSVersion = objSource.GPSVersion;
                this.m_GrayResponseUnit = objSource.GrayResponseUnit;
                this.m_GPSDifferential = objSource.GPSDifferential;
                this.m_GPSDateStamp = objSource.GPSDateStamp;
                this.m_HalftoneHints = objSource.HalftoneHints;
                this.m_HostComputer = objSource.HostComputer;
                this.m_ImageDescription = objSource.ImageDescription;
                this.m_InkNames = objSource.InkNames;
                this.m_InkSet = objSource.Inkset;
                this.m_JPEGProc = objSource.JPEGProc;
                this.m_JPEGRestartInterval = objSource.JPEGRestartInterval;
                this.m_NewSubfileType = objSource.NewSubfileType;
                this.m_NumberOfInks = objSource.NumberOfInks;
                this.m_Orientation = objSource.Orientation;
                this.m_PhotometricInterp = objSource.PhotometricInterp;
                this.m_PlanarConfig = objSource.PlanarConfig;
                this.m_Predictor = objSource.Predictor;
                this.m_ResolutionUnit = objSource.ResolutionUnit;
                this.m_RowsPerStrip = objSource.RowsPerStrip;
                this.m_SampleFormat = objSource.SampleFormat;
                this.m_SamplesPerPixel = objSource.SamplesPerPixel;
                this.m_SMaxSampleValue = objSource.SMaxSampleValue;
                this.m_SMinSampleValue = objSource.SMinSampleValue;
                this.m_SoftwareUsed = objSource.SoftwareUsed;
                this.m_StripBytesCount = objSource.StripBytesCount;
                this.m_StripOffsets = objSource.StripOffsets;
                this.m_SceneCaptureType = objSource.SceneCaptureType;
                this.m_Sharpness = objSource.Sharpness;
                this.m_T4Option = objSource.T4Option;
                this.m_T6Option = objSource.T6Option;
                this.m_TargetPrinter = objSource.TargetPrinter;
                this.m_ThreshHolding = objSource.ThreshHolding;
                this.m_TileByteCounts = objSource.TileByteCounts;
                this.m_TileLength = objSource.TileLength;
                this.m_TileOffset = objSource.TileOffset;
                this.m_TileWidth = objSource.TileWidth;
                this.m_TransferRange = objSource.TransferRange;
                this.m_YCbCrPositioning = objSource.YCbCrPositioning;
                this.m_ComponentsConfiguration = objSource.ComponentsConfiguration;
                this.m_CellHeight = objSource.CellHeight;
                this.m_CellWidth = objSource.CellWidth;
                this.m_ExposureIndex = objSource.ExposureIndex;
                this.m_ImageHeight = objSource.ImageHeight;
                this.m_ImageWidth = objSource.ImageWidth;
                this.m_IFD = objSource.IFD;
                this.m_Interop = objSource.Interop;
                this.m_PixelXDimension = objSource.PixelXDimension;
                this.m_PixelYDimension = objSource.PixelYDimension;
                this.m_GpsIFD = objSource.GpsIFD;
                this.m_CustomRendered = objSource.CustomRendered;
                this.m_WhiteBalance = objSource.WhiteBalance;
                this.m_GainControl = objSource.GainControl;
                // Flash and Contrast are read from the source's fields rather than its properties,
                // which C# allows because both objects are ImageItem.
                this.m_Flash = objSource.m_Flash;
                this.m_Contrast = objSource.m_Contrast;
                this.m_Saturation = objSource.Saturation;
                this.m_FNumber = objSource.FNumber;

                
                // True means every assignment above ran; string values are shared by reference,
                // which is harmless because strings cannot change.
                return true;
            }
            catch (Exception objException)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "Clone", objException);
                return false;
            }
        }

        /// <summary>
        /// To get ImageItem from the file path
        /// </summary>
        /// <param name="ImageFilePath"></param>
        /// <returns></returns>
        public ImageItem GetImageItem(string ImageFilePath)
        {
            // Returns null for a null or empty path, or when the file cannot be opened as an
            // image. An error is logged only in the second case.
            ImageItem objImageItem = null;
            System.Drawing.Image img = null;
            try
            {
                if (!string.IsNullOrEmpty(ImageFilePath))
                {
                    // Bitmap throws for a missing file or for data GDI+ cannot decode; the catch
                    // below then logs the error and null is returned.
                    img = new Bitmap(ImageFilePath);
                    // The tags, Size and Type go to the new ImageItem that GetImageMetaData
                    // returns, and the file details after them.
                    objImageItem = GetImageMetaData(img);
                    // Called on the new item, not on this one, so the Size taken from re-encoding
                    // is replaced by the file's real length, and any logging uses the new item's
                    // log file.
                    objImageItem.SetFileProperties(ImageFilePath);
                }
            }
            catch (Exception objException)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "GetImageItem", objException);
            }
            finally
            {
                // Disposing runs only after GetImageMetaData has read every tag. It releases the
                // file, which GDI+ keeps open while a Bitmap made from that path is alive.
                if (img != null)
                    img.Dispose();
                img = null;
                ImageFilePath = null;
            }
            return objImageItem;
        }

        /// <summary>
        /// To set the file property
        /// </summary>
        /// <param name="ImageFilePath"></param>
        private void SetFileProperties(string ImageFilePath)
        {
            System.IO.FileInfo docFile = null;
            try
            {
                // This runs only on a path that GetImageItem has already opened as a Bitmap, so
                // the file is expected to exist. A failure is logged, and fields set before the
                // failing line keep their new values.
                if (!string.IsNullOrEmpty(ImageFilePath))
                {
                    docFile = new System.IO.FileInfo(ImageFilePath);
                    // Both times are local times turned into text with the current culture's
                    // format, so the same file can give different strings on different machines.
                    this.LastOpened = docFile.LastAccessTime.ToString();
                    this.Modified = docFile.LastWriteTime.ToString();
                    // "C:\pics\a.jpg" gives Name "a.jpg" and FolderPath "C:\pics"; a name with no
                    // folder gives an empty FolderPath.
                    this.Name = Path.GetFileName(ImageFilePath);
                    this.FolderPath = Path.GetDirectoryName(ImageFilePath);
                    // FileInfo.Length is the file's byte count, for example 204800 for a 200 KiB
                    // JPEG. SizeOnDisk gets the same number, not the space rounded up to whole
                    // clusters.
                    this.Size = docFile.Length;
                    this.SizeOnDisk = this.Size;
                }
            }
            catch (Exception objException)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "SetFileProperties", objException);
            }
            finally
            {
                docFile = null;
                ImageFilePath = null;
            }
        }
        /// <summary>
        /// To get the image item
        /// </summary>
        /// <param name="ImageContents"></param>
        /// <returns></returns>
        public ImageItem GetImageItem(byte[] ImageContents)
        {
            // Null or empty content and bytes that do not decode as an image both log an error and
            // return null. Name, FolderPath and the file times are not set by this overload.
            ImageItem objImageItem = null;
            System.Drawing.Image img = null;
            try
            {
                if (ImageContents != null && ImageContents.Length > 0)
                {
                    // byteArrayToImage leaves its MemoryStream open because the image still reads
                    // from it. The image is disposed in finally, once all of its tags have been
                    // read.
                    img = byteArrayToImage(ImageContents);
                    if (img != null)
                    {
                        objImageItem = GetImageMetaData(img);
                    }
                    else
                    {
                        this.m_objLogFile.LogError(this.CLASS_NAME, "GetImageItem", "Imgage object is null.");
                    }
                }
                else
                {
                    this.m_objLogFile.LogError(this.CLASS_NAME, "GetImageItem", "Imgage content is null.");
                }
            }
            catch (Exception objException)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "GetImageItem", objException);
            }
            finally
            {
                ImageContents = null;
                if (img != null)
                    img.Dispose();
                img = null;
            }
            return objImageItem;
        }


        /// <summary>
        /// To get the image item
        /// </summary>
        /// <param name="Image"></param>
        /// <returns></returns>
        
        public ImageItem GetImageItem(System.Drawing.Image Image)
        {
            // The caller keeps ownership of Image: it is not disposed here, and clearing the
            // parameter in finally has no effect on the caller's reference.
            ImageItem objImageItem = null;
            try
            {
                if (Image != null)
                {
                    // Size comes only from re-encoding, which gives 0 if saving fails, and nothing
                    // in this overload overwrites it.
                    objImageItem = GetImageMetaData(Image);
                }
                else
                {
                    this.m_objLogFile.LogError(this.CLASS_NAME, "GetImageItem", "Imgage object is null.");
                }
                
            }
            catch (Exception objException)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "GetImageItem", objException);
            }
            finally
            {
                Image = null;
            }
            return objImageItem;
        }
        /// <summary>
        /// To do parsing for metadata
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        private ImageItem GetImageMetaData(System.Drawing.Image img)
        {
            // Tags, Size, SizeOnDisk and Type always go into a fresh ImageItem.
            ImageItem objImageItem = new ImageItem();
            try
            {
                // The length is measured by re-encoding the image, which can differ from the
                // length of the original bytes. GetImageItem(string) then sets the file's length.
                objImageItem.Size = GetFileSize(img);
                objImageItem.SizeOnDisk = objImageItem.Size;
                // Type is set even when the image has no property items at all.
                objImageItem.Type = DocumentType.Image;
                // Items are dispatched by data type. Int32 and SLONG share one setter, as do
                // Rational and SRational. Any type with no case here is skipped without a log
                // entry.
                foreach (PropertyItem propertyItem in img.PropertyItems)
                {
                    // The inner try keeps one bad tag from stopping the loop. Its log entry names
                    // the loop but records neither the exception nor the tag Id.
                    try
                    {
                        switch ((PropertyTagType)propertyItem.Type)
                        {
                            case PropertyTagType.ASCII:
                                SetAsciiPropertyValue(propertyItem,ref objImageItem);
                                break;
                            case PropertyTagType.Int16:
                                    SetInt16PropertyValue(propertyItem,ref objImageItem);
                                break;
                            case PropertyTagType.Int32:
                            case PropertyTagType.SLONG:
                                SetSlongInt32PropertyValue(objImageItem, propertyItem);
                                break;
                            case PropertyTagType.Rational:
                            case PropertyTagType.SRational:
                                SetSRationalPropertyValue(propertyItem, ref objImageItem);
                                break;
                            case PropertyTagType.Undefined:
                                SetUndefinedPropertyValue(propertyItem, ref objImageItem);
                                break;
                            case PropertyTagType.Byte:
                                // Byte tags other than Id 5 are ignored.
                                if (propertyItem.Id == 5)
                                {
                                    objImageItem.GPSAltitudeRef = GetGPSAltitudeRef(propertyItem.Value);
                                }
                                break;
                        }

                    }
                    catch (Exception)
                    {
                        this.m_objLogFile.LogError(this.CLASS_NAME, "GetImageMetaData", "foreach->propertyItem");                       
                        continue;
                    }
                }
            }
            catch (Exception objException)
            {
                // Reached if reading img.PropertyItems throws. The item is still returned with its
                // Size and Type and whatever tags were set, never null.
                this.m_objLogFile.LogError(this.CLASS_NAME, "GetImageMetaData", objException);
            }
            finally
            {
                img = null;
            }
            return objImageItem;
        }

        /// <summary>
        /// Measures the image by saving it into a MemoryStream in its own RawFormat and taking the
        /// stream's length. If Save throws, the error is logged and 0 is returned.
        /// </summary>
        private long GetFileSize(System.Drawing.Image img)
        {
            System.IO.MemoryStream mStream = null;
            long size = 0;
            try
            {
                mStream = new System.IO.MemoryStream();
                img.Save(mStream, img.RawFormat);
                size = mStream.Length;
            }
            catch (Exception objException)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "GetFileSize", objException);
            }
            finally
            {
                // Closing frees the stream's buffer. The image is not disposed here, because the
                // caller owns it and goes on reading its tags.
                if (mStream != null)
                {
                    mStream.Close();
                    mStream = null;
                }
                img = null;
            }
            return size;
        }
        /// <summary>
        /// To set the values of Int32 and SLONG properties.
        /// </summary>
        /// <returns></returns>
        private void SetSlongInt32PropertyValue(ImageItem objImageItem, PropertyItem property)
        {
            try
            {
                // BitConverter uses the machine's byte order; on a little-endian machine the bytes
                // 00 02 00 00 give 512, and Convert.ToString then gives "512". A Value shorter
                // than four bytes throws ArgumentException, which the catch here logs, so the tag
                // is dropped without reaching the loop's catch.
                object value = BitConverter.ToInt32(property.Value, 0);
                if (property.Id == 50970)
                {
                    objImageItem.ColorSpace = GetColorSpace(Convert.ToString(value));
                }
                else if (property.Id == 512)
                {
                    objImageItem.JPEGProc = GetJPEGProc(Convert.ToString(value));
                }
                else if (property.Id == 254)
                {
                    // The integer itself is passed because GetNewSubFileType formats it as hex for
                    // matching, instead of taking the decimal text.
                    objImageItem.NewSubfileType = GetNewSubFileType(BitConverter.ToInt32(property.Value, 0));
                }
                else if (property.Id == 273)
                {
                    objImageItem.StripOffsets = Convert.ToString(value);
                }
                else if (property.Id == 279)
                {
                    objImageItem.StripBytesCount = Convert.ToString(value);
                }
                else if (property.Id == 292)
                {
                    objImageItem.T4Option = GetT4Option(Convert.ToString(value));
                }
                else if (property.Id == 293)
                {
                    objImageItem.T6Option = GetT6Option(Convert.ToString(value));
                }
                else if (property.Id == 257)
                {
                    // Height and width are stored as numbers, unlike the other tags in this
                    // method, which are kept as text.
                    objImageItem.ImageHeight = Convert.ToInt32(value);
                }
                else if (property.Id == 256)
                {
                    objImageItem.ImageWidth = Convert.ToInt32(value);
                }
                else if (property.Id == 34665)
                {
                    objImageItem.IFD = Convert.ToString(value);
                }
                else if (property.Id == 40965)
                {
                    objImageItem.Interop = Convert.ToString(value);
                }
                else if (property.Id == 40962)
                {
                    objImageItem.PixelXDimension = Convert.ToString(value);
                }
                else if (property.Id == 40963)
                {
                    objImageItem.PixelYDimension = Convert.ToString(value);
                }
                else if (property.Id == 34853)
                {
                    objImageItem.GpsIFD = Convert.ToString(value);
                }
            }
            catch (Exception objException)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "SetSlongInt32PropertyValue", objException);
            }

        }

        /// <summary>
        /// Maps the T6 option value to a name. Any other value, such as "0" or a combination of
        /// bits, is returned unchanged.
        /// </summary>
        private string GetT6Option(string opt)
        {
            string T6Option = opt;
            // Bit 1 (value 2) is the uncompressed flag.
            switch (opt)
            {
                case "2":
                    T6Option = "Uncompressed";
                    break;
            }
            return T6Option;
        }

        /// <summary>
        /// Any input with no case, including "0", is returned unchanged, so the property can hold
        /// either a name or a number.
        /// </summary>
        private string GetT4Option(string opt)
        {
            string T4Option = opt;
            // Values are matched as whole numbers, one per flag bit (1, 2 and 4), so a value of 3
            // does not match any case and stays "3".
            switch (opt)
            {
                case "1":
                    T4Option = T4OPTION_2DIMENSIONAL;
                    break;
                case "2":
                    T4Option = "Uncompressed";
                    break;
                case "4":
                    T4Option = T4OPTION_FILL_BITS_ADDED;
                    break;
            }
            return T4Option;
        }
        /// <summary>
        /// To get NewSubFileType
        /// </summary>
        /// <param name="subFileType"></param>
        /// <returns></returns>
        private string GetNewSubFileType(int subFileType)
        {
            // The decimal text is the fallback. For example, 8 gives test "0x8", matches no case,
            // and comes back as "8", not as hex.
            string NewSubType = subFileType.ToString();
            string test = ConvertDecimalToHex(subFileType);
            test = "0x" + test;
            // Each case label must match the output of ConvertDecimalToHex, which has no leading
            // zeros and upper-case letters, with "0x" in front, character for character.
            switch (test)
            {
                case "0x0":
                    NewSubType = NEW_SUBFILE_TYPE_FULL_RES;
                    break;
                case "0x1":
                    NewSubType = NEW_SUBFILE_TYPE_REDUCED_RES;
                    break;
                case "0x2":
                    NewSubType = NEW_SUBFILE_TYPE_SINGLE_PAGE_MULTIPAGE;
                    break;
                case "0x3":
                    NewSubType = NEW_SUBFILE_TYPE_SINGLE_PAGE_MULTI_PAGE_REDUCED_RES;
                    break;
                case "0x4":
                    NewSubType = NEW_SUBFILE_TYPE_TRANSPARANCY_MASK;
                    break;
                case "0x5":
                    NewSubType = NEW_SUBFILE_TYPE_TRANSPARANCY_MASK_REDUCED_RES;
                    break;
                case "0x6":
                    NewSubType = NEW_SUBFILE_TYPE_TRANSPARANCY_MASK_MULTI_PAGE;
                    break;
                case "0x7":
                    NewSubType = NEW_SUBFILE_TYPE_TRANSPARANCY_MASK_REDUCED_RES_MULTI_PAGE;
                    break;
                // 0x10001 is 65537 in decimal, so an input of 65537 maps to the alternate
                // reduced-resolution name.
                case "0x10001":
                    NewSubType = NEW_SUBFILE_TYPE_ALTERNATE_REDUCED_RES;
                    break;
                case "0xffffffff":
                    NewSubType = NEW_SUBFILE_TYPE_INVALID;
                    break;
            }
            return NewSubType;
        }

        /// <summary>
        /// Maps "1" and "14" to the baseline and lossless names. Other values, such as "0", come
        /// back exactly as given.
        /// </summary>
        private string GetJPEGProc(string proc)
        {
            string JPEGProcType = proc;
            switch (JPEGProcType)
            {
                case "1":
                    JPEGProcType = JPEG_PROC_BASELINE;
                    break;
                case "14":
                    JPEGProcType = JPEG_PROC_LOSSLESS;
                    break;
            }
            return JPEGProcType;
        }
 
        /// <summary>
        /// To get the color space name
        /// </summary>
        /// <param name="ColorSpace"></param>
        /// <returns></returns>
        private string GetColorSpace(string ColorSpace)
        {
            // Unmatched values, for example "5" or "65535", are returned as the input text. A null
            // input matches no case and is returned as null.
            string ColorSpaceType = ColorSpace;
            try
            {
                switch (ColorSpace)
                {
                    case "0":
                        ColorSpaceType = "Unknown";
                        break;
                    case "1":
                        ColorSpaceType = COLOR_SPACE_GRAY_GAMMA;
                        break;
                    case "2":
                        ColorSpaceType = "sRGB";
                        break;
                    case "3":
                        ColorSpaceType = COLOR_SPACE_ADOBE_RGB;
                        break;
                    case "4":
                        ColorSpaceType = COLOR_SPACE_PRO_PHOTO_RGB;
                        break;
                }
            }
            catch (Exception ex)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "GetColorSpace", ex);
            }
            return ColorSpaceType;
        }



        /// <summary>
        /// Returns null when the bytes are not an image GDI+ can read. Image.FromStream throws in
        /// that case, and the exception is logged.
        /// </summary>
        private Image byteArrayToImage(byte[] byteArrayIn)
        {
            MemoryStream ms = null;
            Image returnImage = null;
            try
            {
                // The MemoryStream wraps the caller's array without copying it, so the array's
                // contents must not change while the image is still in use.
                ms = new MemoryStream(byteArrayIn);
                returnImage = Image.FromStream(ms);
            }
            catch (Exception objException)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "byteArrayToImage", objException);
            }
            finally
            {
                // The stream must stay open while the image is used, so it is closed only when
                // no image was made from it.
                if (ms != null && returnImage == null)
                {
                    ms.Close();
                    ms = null;
                }
                byteArrayIn = null;
            }
            return returnImage;
        }


        /// <summary>
        /// Reads only the first byte: 0 gives ABOVE_SEA_LEVEL, 1 gives BELOW_SEA_LEVEL, and any
        /// other byte leaves the result null. An empty or null array throws inside the try, is
        /// logged, and also gives null.
        /// </summary>
        private string GetGPSAltitudeRef(byte[] bytes)
        {
            string GPSAltitudeRef = null;
            try
            {
                switch (bytes[0].ToString())
                {
                    case "0":
                        GPSAltitudeRef = ABOVE_SEA_LEVEL;
                        break;
                    case "1":
                        GPSAltitudeRef = BELOW_SEA_LEVEL;
                        break;
                }

            }
            catch (Exception ex)
            {
                this.m_objLogFile.LogError(this.CLASS_NAME, "GetGPSAltitudeRef", ex);
            }
            return GPSAltitudeRef;
        }
        #endregion
    }
}
