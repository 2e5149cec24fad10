/*
 * Turns raw EXIF property items of the UNDEFINED type into display text on an ImageItem, and also
 * holds the class's default constructor and two small tag helpers. SetUndefinedPropertyValue picks
 * a tag by its numeric id and either decodes the bytes to text directly or hands them to
 * GetGPSVersion, GetComponentsConfiguration, GetFileSource or GetSceneType. GetFlashStatus maps a
 * numeric flash value to text through its hex form. The decoders share m_objLogFile, which the
 * constructor creates. Most of them log a caught error and return a null or partly built value
 * instead of throwing.
 */
using System;
using System.Text;
using System.Drawing.Imaging;
using Logger;

namespace TORTEZA.DalvoNix
{
    public partial class ImageItem : GenericDocumentItem
    {
        /// <summary>
        /// Set EXIF tag value based on tag type 
        /// This Code is for UNDEFINED type
        /// </summary>
        private void SetUndefinedPropertyValue(PropertyItem property, ref ImageItem objImageItem)
        {
            // The bytes are read before the try block, so a null property throws to the caller
            // instead of being logged.
            byte[] byteArrayValue = property.Value;
            try
            {
                // Ids can be found at http://www.exif.org/Exif2-2.PDF
                string propId = property.Id.ToString();

                switch (propId)
                {
                    case "37500":
                        {
                            // Only the byte count is kept, not the contents; for example, a
                            // 512-byte maker note becomes "EXIF UNDEFINED (512)".
                            objImageItem.MakerNote = "EXIF UNDEFINED (" + byteArrayValue.Length + ")";
                        }
                        break;
                    case "36864":
                        {
                            // Encoding.Default is the system ANSI code page on .NET Framework and
                            // UTF-8 on .NET Core and later. Trailing zero bytes are kept as
                            // characters in the resulting string.
                            objImageItem.ExifVersion = System.Text.Encoding.Default.GetString(byteArrayValue);
                        }
                        break;
                    case "40960":
                        {
                            objImageItem.FlashpixVersion = System.Text.Encoding.Default.GetString(byteArrayValue);
                        }
                        break;
                    case "37510":
                        {
                            objImageItem.UserComment = System.Text.Encoding.Default.GetString(byteArrayValue);
                        }
                        break;
                    // Tag id 0 goes to the GPS version decoder, which reads exactly four bytes.
                    case "0":
                        {
                            objImageItem.GPSVersion = GetGPSVersion(byteArrayValue);
                        }
                        break;
                    case "37121":
                        {
                            objImageItem.ComponentsConfiguration = GetComponentsConfiguration(byteArrayValue);
                        }
                        break;
                    case "41728":
                        {
                            // Only the first byte is used. A null or empty array passes an empty
                            // string, which GetFileSource returns unchanged, so FileSource becomes
                            // empty. Example: a first byte of 3 gives "3", which maps to
                            // FILE_SOURCE_DIGITAL_CAMERA.
                            objImageItem.FileSource = GetFileSource(byteArrayValue != null && byteArrayValue.Length > 0 ? byteArrayValue[0].ToString() : string.Empty);
                        }
                        break;
                    case "41729":
                        {
                            // As with the file source, only the first byte counts, and a missing
                            // value yields an empty string.
                            objImageItem.SceneType = GetSceneType(byteArrayValue != null && byteArrayValue.Length > 0 ? byteArrayValue[0].ToString() : string.Empty);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from every branch are logged under the name "GetProperValue", which is
                // the text to search for in the log. The object keeps whatever property was set
                // before the failure.
                m_objLogFile.LogError(CLASS_NAME, "GetProperValue", ex);
            }
            finally
            {
                property = null;
            }
        }

        private string GetSceneType(string sceneType)
        {
            // Scene type "1" maps to its text; any other value, empty included, comes back as
            // given.
            string returnValue = sceneType;
            try
            {
                switch (sceneType)
                {
                    case "1":
                        returnValue = SCENE_TYPE_DIRECTLY_PHOTOGRAPHED;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetSceneType", ex);
            }
            return returnValue;
        }
        private string GetFileSource(string Source)
        {
            // Codes "1" to "3" map to their text constants; any other value, including empty or
            // null, is returned unchanged. Unlike the other decoders here, this one has no try
            // block.
            string returnValue = Source;
            switch (Source)
            {
                case "1":
                    returnValue = FILE_SOURCE_FILM_SCANNER;
                    break;
                case "2":
                    returnValue = FILE_SOURCE_REFLECTION_PRINT_SCANNER;
                    break;
                case "3":
                    returnValue = FILE_SOURCE_DIGITAL_CAMERA;
                    break;
                default:
                    break;
            }
            Source = null;
            return returnValue;
        }
        private string GetGPSVersion(byte[] propValue)
        {
            int propValue1;
            // Starting from null works because concatenating null with a string yields just that
            // string.
            string returnValue = null;
            // Builds "(a, b, c, d)" from the first four bytes, each passed through
            // ConvertDecimalToHex; bytes after the fourth are ignored. A byte's decimal text
            // always parses, so these TryParse calls cannot fail. With fewer than four bytes the
            // indexer throws, the error is logged, and the text built so far is returned without
            // its closing parenthesis. A null array gives null.
            try
            {
                int.TryParse(propValue[0].ToString(), out propValue1);
                returnValue = returnValue + "(" + ConvertDecimalToHex(propValue1);

                int.TryParse(propValue[1].ToString(), out propValue1);
                returnValue = returnValue + ", " + ConvertDecimalToHex(propValue1);

                int.TryParse(propValue[2].ToString(), out propValue1);
                returnValue = returnValue + ", " + ConvertDecimalToHex(propValue1);

                int.TryParse(propValue[3].ToString(), out propValue1);
                returnValue = returnValue + ", " + ConvertDecimalToHex(propValue1) + ")";
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetGPSVersion", ex);
            }
            finally
            {
                propValue = null;
            }
            return returnValue;
        }
        private string GetComponentsConfiguration(byte[] componentsConfig)
        {
            string returnValue = null;
            try
            {
                // Decoding happens only when the first byte is 1; any other first byte returns
                // null. A null or empty array also returns null, after the error is logged.
                if (componentsConfig[0] == 1)
                {
                    // Every byte, the first included, appends one comma-led name. Example: bytes
                    // {1, 2, 3, 0} build ",Y,Cb,Cr,(0)".
                    for (int i = 0; i < componentsConfig.Length; i++)
                    {
                        string value = componentsConfig[i].ToString();
                        switch (value)
                        {
                            case "0":
                                returnValue = returnValue + ",(0)";
                                break;
                            case "1":
                                returnValue = returnValue + ",Y";
                                break;
                            case "2":
                                returnValue = returnValue + ",Cb";
                                break;
                            case "3":
                                returnValue = returnValue + ",Cr";
                                break;
                            case "4":
                                returnValue = returnValue + ",R";
                                break;
                            case "5":
                                returnValue = returnValue + ",G";
                                break;
                            case "6":
                                returnValue = returnValue + ",B";
                                break;
                            // A value above 6 appends "reserved" only when its text equals OTHER;
                            // otherwise it appends nothing.
                            case OTHER:
                                returnValue = returnValue + ",reserved";
                                break;
                        }
                    }
                    if (!string.IsNullOrEmpty(returnValue))
                    {
                        // Trim removes the leading comma left by the first entry, so the example
                        // becomes "Y,Cb,Cr,(0)".
                        returnValue = returnValue.Trim(new char[] { ',' });
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetComponentsConfiguration", ex);
            }
            return returnValue;
        }
        /// <summary>
        /// Translates the flash tag value into text by matching its hex string, padded with zeros
        /// to four digits. An unmatched value returns its decimal form.
        /// </summary>
        private string GetFlashStatus(int FlashStatus)
        {
            string returnValue = null;
            try
            {
                // Example: 25 gives hex "19", padded to "0019", which matches
                // FLASH_FIRED_AUTO_MODE. 99 gives "63", padded to "0063", which matches no case,
                // so the result is "99".
                string value = ConvertDecimalToHex(FlashStatus);
                if (!string.IsNullOrEmpty(value))
                {
                    // The padding is added only when the hex text is non-empty. A null or empty
                    // conversion reaches the default case.
                    value = value.PadLeft(4, '0');
                }
                switch (value)
                {
                    case "0000":
                        returnValue = "Flash did not fire";
                        break;
                    case "0000 ":
                        returnValue = "Flash did not fire";
                        break;
                    case "0001":
                        returnValue = FLASH_FIRED;
                        break;
                    case "0005":
                        returnValue = STROBE_RET_LIGHT_UNDETECTED;
                        break;
                    case "0007":
                        returnValue = STROBE_RET_LIGHT_DETECTED;
                        break;
                    case "0009":
                        returnValue = FLASH_FIRED_COMPULSARY_FLASH_MODE;
                        break;
                    case "000D":
                        returnValue = FLASH_FIRED_COMP_FLASH_MODE_RET_LIGHT_UNDETECTED;
                        break;
                    case "000F":
                        returnValue = FLASH_FIRED_COMP_FLASH_MODE_RET_LIGHT_DETECTED;
                        break;
                    case "0010":
                        returnValue = FLASH_NOT_FIRED_COMP_FLASH_MODE;
                        break;
                    case "0018":
                        returnValue = FLASH_NOT_FIRED_AUTO_MODE;
                        break;
                    case "0019":
                        returnValue = FLASH_FIRED_AUTO_MODE;
                        break;
                    case "001D":
                        returnValue = FLASH_FIRED_AUTO_MODE_RET_LIGHT_UNDETECTED;
                        break;
                    case "001F":
                        returnValue = FLASH_FIRED_AUTO_MODE_RET_LIGHT_DETECTED;
                        break;
                    case "0020":
                        returnValue = NO_FLASH_FUNCTION;
                        break;
                    case "0041":
                        returnValue = FLASH_FIRED_RED_EYE_REDUCTION_MODE;
                        break;
                    case "0045":
                        returnValue = FLASH_FIRED_RED_EYE_REDUCTION_MODE_RET_LIGHT_UNDETECTED;
                        break;
                    case "0047":
                        returnValue = FLASH_FIRED_RED_EYE_REDUCTION_MODE_RET_LIGHT_DETECTED;
                        break;
                    case "0049":
                        returnValue = FLASH_FIRED_COMP_FLASH_MODE_RED_EYE_REDUCTION_MODE;
                        break;
                    case "004D":
                        returnValue = FLASH_FIRED_COMP_FLASH_MODE_RED_EYE_REDUCTION_MODE_RET_LIGHT_UNDETECTED;
                        break;
                    case "004F":
                        returnValue = FLASH_FIRED_COMP_FLASH_MODE_RED_EYE_REDUCTION_MODE_RET_LIGHT_DETECTED;
                        break;
                    case "0059":
                        returnValue = FLASH_FIRED_AUTO_MODE_RED_EYE_REDUCTION_MODE;
                        break;
                    case "005D":
                        returnValue = FLASH_FIRED_AUTO_MODE_RET_LIGHT_UNDETECTED_RED_EYE_REDUCTION_MODE;
                        break;
                    case "005F":
                        returnValue = FLASH_FIRED_AUTO_MODE_RET_LIGHT_DETECTED_RED_EYE_REDUCTION_MODE;
                        break;
                    default:
                        returnValue = FlashStatus.ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                // After a logged error the method returns null, because returnValue is only set
                // inside the switch.
                m_objLogFile.LogError(CLASS_NAME, "GetFlashStatus", ex);
            }
            return returnValue;
        }

        # region " Constructor "
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ImageItem()
        {
            // The logger must exist before any decoder runs, because the decoders' catch blocks
            // write to it. It is created with an empty string argument.
            m_objLogFile = new ExceptionLogger("");
            // The EXIF and GPS fields below all start as null, so a tag that no setter reaches
            // stays null.
            m_FocalPlaneYResolution = null;
            m_ISOSpeedRatings = null;
            m_FocalPlaneXResolution = null;
            m_FocalPlaneResolutionUnit = null;
            m_DateTime = null;
            m_Compression = null;
            m_ExposureProgram = null;
            m_FileSource = null;
            m_Flash = null;
            m_Artist = null;
            m_BitsPerSample = null;
            m_Copyright = null;
            m_CameraMake = null;
            m_CameraModel = null;
            m_Aperture = null;
            m_Brightness = null;
            m_ColorSpace = null;
            m_CompressedBitsPerPixel = null;
            m_ComponentConfiguration = null;
            m_DateTimeDigitized = null;
            m_SubSecTimeDigitized = null;
            m_DateTimeOriginal = null;
            m_SubSecTimeOriginal = null;
            m_SubSecTime = null;
            m_ExposureBiasValue = null;
            m_ExposureTime = null;
            m_FlashEnergy = null;
            m_FocalLength = null;
            m_FlashpixVersion = null;
            m_LightSource = null;
            m_MakerNote = null;
            m_MaxApertureValue = null;
            m_MeteringMode = null;
            m_RelatedSoundFile = null;
            m_SceneType = null;
            m_SensingMethod = null;
            m_ShutterSpeedValue = null;
            m_SpectralSensitivity = null;
            m_SubjectDistance = null;
            m_SubjectLocation = null;
            m_UserComment = null;
            m_ExifVersion = null;
            m_ExtraSamples = null;
            m_FillOrder = null;
            m_GPSAltitude = null;
            m_GPSAltitudeRef = null;
            m_GPSDestBearing = null;
            m_GPSDestBearingRef = null;
            m_GPSDestDistance = null;
            m_GPSDestDistanceRef = null;
            m_GPSDestLatitude = null;
            m_GPSDestLatitudeRef = null;
            m_GPSDestLongitude = null;
            m_GPSDestLongitudeRef = null;
            m_GPSDOP = null;
            m_GPSMeasureMode = null;
            m_GPSStatus = null;
            m_GPSTimeStamp = null;
            m_GPSImgDirection = null;
            m_GPSImgDirectionRef = null;
            m_GpsLatitude = null;
            m_GPSLatitudeRef = null;
            m_GPSLongitude = null;
            m_GpsLongitudeRef = null;
            m_GPSMapDatum = null;
            m_GPSSpeed = null;
            m_GPSSpeedRef = null;
            m_GPSTrack = null;
            m_GPSTrackRef = null;
            m_GPSVersion = null;
            m_GrayResponseUnit = null;
            m_GPSDifferential = null;
            m_GPSDateStamp = null;
            m_HalftoneHints = null;
            m_HostComputer = null;
            m_ImageDescription = null;
            m_InkNames = null;
            m_InkSet = null;
            m_JPEGProc = null;
            m_JPEGRestartInterval = null;
            m_NewSubfileType = null;
            m_NumberOfInks = null;
            m_Orientation = null;
            m_PhotometricInterp = null;
            m_PlanarConfig = null;
            m_Predictor = null;
            m_ResolutionUnit = null;
            m_RowsPerStrip = null;
            m_SampleFormat = null;
            m_SamplesPerPixel = null;
            m_SMaxSampleValue = null;
            m_SMinSampleValue = null;
            m_SoftwareUsed = null;
            m_StripBytesCount = null;
            m_StripOffsets = null;
            m_SceneCaptureType = null;
            m_Sharpness = null;
            m_T4Option = null;
            m_T6Option = null;
            m_TargetPrinter = null;
            m_ThreshHolding = null;
            m_TileByteCounts = null;
            m_TileLength = null;
            m_TileOffset = null;
            m_TileWidth = null;
            m_TransferRange = null;
            m_YCbCrPositioning = null;
            m_ComponentsConfiguration = null;
            m_CustomRendered = null;
            m_WhiteBalance = null;
            m_GainControl = null;
            m_Contrast = null;
            m_Saturation = null;
            m_FNumber = null;
            m_Interop = null;
            m_IFD = null;
            m_PixelXDimension = null;
            m_ExposureIndex = null;
            m_PixelYDimension = null;
            m_GpsIFD = null;

            // The four size fields start at -1, whereas every field listed above starts at null.
            m_CellHeight = -1;
            m_CellWidth = -1;
            m_ImageHeight = -1;//custom property height
            m_ImageWidth = -1;  //custom property width
        }
        # endregion

        #region Helpers
        /// <summary>
        /// Check given tag value is number or not
        /// </summary>
        /// <param name="tagId"></param>
        /// <returns></returns>
        private bool IsNumber(PropertyTagId tagId)
        {
            bool returnValue = false;
            // An enum's ToString gives the member name when the value is defined and the bare
            // number otherwise. So this returns true only for a value with no named member; for
            // example, an undefined 12345 gives "12345" and true. A negative value starts with '-'
            // and returns false.
            string strTagID = tagId.ToString();
            for (int i = 0; i < strTagID.Length; i++)
            {
                if (!Char.IsDigit(strTagID[i]))
                    return false;
                else
                    returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Convert TagType number to enum
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private T NumToEnum<T>(int number)
        {
            // Enum.ToObject does not check that the number names a defined member, so any int
            // converts. A T that is not an enum type throws ArgumentException.
            return (T)Enum.ToObject(typeof(T), number);
        }
        #endregion

    }
}
