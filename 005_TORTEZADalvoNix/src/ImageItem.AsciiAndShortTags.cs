/*
 * Turns GDI+ PropertyItem metadata entries into readable values on an ImageItem.
 * SetAsciiPropertyValue decodes a text entry and SetInt16PropertyValue reads a 16-bit integer
 * entry. Each then switches on the entry's numeric Id, written as a decimal string, and stores the
 * value in the matching ImageItem property, either as it is or passed through one of the small
 * Get... mappers below. Those mappers turn a short code such as "K" or "2" into one of the class's
 * descriptive constants, and all but GetColorSpaceString hand back the input unchanged when no
 * case matches. Exceptions in the two Set methods are logged through m_objLogFile under CLASS_NAME
 * and then swallowed, so a bad entry is skipped and the method returns normally.
 */
using System;
using System.Drawing.Imaging;
using Logger;

namespace TORTEZA.DalvoNix
{
    public partial class ImageItem: GenericDocumentItem
    {
        #region Private Methods

      
        /// <summary>
       /// Convert ascii properties value 
       /// </summary>
        private void SetAsciiPropertyValue(PropertyItem property, ref ImageItem objImageItem)
        {
            object objPropertyValue = null;
            System.Text.ASCIIEncoding strEncoding = null;
            try
            {
                strEncoding = new System.Text.ASCIIEncoding();
                // Decodes every byte except the last, which holds the string's terminating zero
                // byte. For example, a Value of 'N' followed by a zero byte with Len 2 gives "N".
                // ASCIIEncoding turns bytes above 0x7F into '?'. A Len of 0 gives a count of -1,
                // which throws, and a null Value throws too. In both cases the outer catch logs
                // the error and no property is set.
                objPropertyValue = strEncoding.GetString(property.Value, 0, property.Len - 1);
                // Id is an int, so its decimal ToString picks the case. The GPS ids handled here
                // (1 to 29) and the image ids (270 and up) can share one switch because none of
                // them overlap.
                switch (property.Id.ToString())
                {
                    // The GPS reference mappers match case-sensitively and exactly. Text such as
                    // "n", or a value that still carries padding after the last byte is dropped,
                    // falls through and is stored as the raw decoded string.
                    case "10":
                        if (objPropertyValue != null)
                        {
                            // Measure mode is stored as text in this entry, so the mapper receives
                            // the digit string "2" or "3" rather than a number.
                            objImageItem.GPSMeasureMode = GetGPSMeasureMode(System.Convert.ToString(objPropertyValue));
                        }
                        break;
                    case "9":
                        if (objPropertyValue != null)
                        {
                            objImageItem.GPSStatus = GetGPSStatus(System.Convert.ToString(objPropertyValue));
                        }
                        break;
                    case "12":
                        objImageItem.GPSSpeedRef = GetGPSSpeedRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "14":
                        objImageItem.GPSTrackRef = GetGPSTrackRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "16":
                        objImageItem.GPSImgDirectionRef = GetGPSImageDirectionRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "23":
                        objImageItem.GPSDestBearingRef = GetGPSDestBearingRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "25":
                        objImageItem.GPSDestDistanceRef = GetGPSDestDistanceRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "1":
                        objImageItem.GPSLatitudeRef = GetGPSLatitudeRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "3":
                        objImageItem.GpsLongitudeRef = GetGPSLongitudeRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "306":
                        // The timestamp is kept as the decoded text. It is not parsed, so any
                        // format the file holds is stored as is.
                        objImageItem.DateTime = System.Convert.ToString(objPropertyValue);
                        // Also copies the value to Created, which is unqualified and so belongs to
                        // this object rather than to objImageItem. The inner try logs only a
                        // failure of this assignment. By then objImageItem.DateTime is already set
                        // and stays set.
                        try
                        {
                            Created = objImageItem.DateTime;
                        }
                        catch (Exception exc)
                        {
                            m_objLogFile.LogError(CLASS_NAME, "SetAsciiPropertyValue", exc);
                        }
                        break;
                    case "315":
                        objImageItem.Artist = System.Convert.ToString(objPropertyValue);
                        break;
                    case "33432":
                        objImageItem.Copyright = System.Convert.ToString(objPropertyValue);
                        break;
                    case "271":
                        objImageItem.CameraMake = System.Convert.ToString(objPropertyValue);
                        break;
                    case "272":
                        objImageItem.CameraModel = System.Convert.ToString(objPropertyValue);
                        break;
                    case "36868":
                        objImageItem.DateTimeDigitized = System.Convert.ToString(objPropertyValue);
                        break;
                    case "37522":
                        objImageItem.SubSecTimeDigitized = System.Convert.ToString(objPropertyValue);
                        break;
                    case "36867":
                        objImageItem.DateTimeOriginal = System.Convert.ToString(objPropertyValue);
                        break;
                    case "37521":
                        objImageItem.SubSecTimeOriginal = System.Convert.ToString(objPropertyValue);
                        break;
                    case "37520":
                        objImageItem.SubSecTime = System.Convert.ToString(objPropertyValue);
                        break;
                    case "40964":
                        objImageItem.RelatedSoundFile = System.Convert.ToString(objPropertyValue);
                        break;
                    case "34852":
                        objImageItem.SpectralSensitivity = System.Convert.ToString(objPropertyValue);
                        break;
                    case "19":
                        objImageItem.GPSDestLatitudeRef = GetDestLatitudeRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "21":
                        // The destination longitude reference goes through the same mapper as the
                        // ordinary longitude reference in case "3".
                        objImageItem.GPSDestLongitudeRef = GetGPSLongitudeRef(System.Convert.ToString(objPropertyValue));
                        break;
                    case "18":
                        objImageItem.GPSMapDatum =System.Convert.ToString(objPropertyValue);
                        break;
                    case "29":
                        objImageItem.GPSDateStamp = System.Convert.ToString(objPropertyValue);
                        break;
                    case "316":
                        objImageItem.HostComputer = System.Convert.ToString(objPropertyValue);
                        break;
                    case "270":
                        objImageItem.ImageDescription = System.Convert.ToString(objPropertyValue);
                        break;
                    case "333":
                        objImageItem.InkNames = System.Convert.ToString(objPropertyValue);
                        break;
                    case "305":
                        objImageItem.SoftwareUsed = System.Convert.ToString(objPropertyValue);
                        break;
                    case "337":
                        objImageItem.TargetPrinter =  System.Convert.ToString(objPropertyValue);
                        break;
                    // Ids not listed here are ignored without logging, so unknown text entries
                    // leave objImageItem untouched.
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                // Catches decoding errors and any exception from a property setter or mapper. The
                // entry is dropped after logging, and any property already assigned for it keeps
                // its value.
                m_objLogFile.LogError(CLASS_NAME, "SetAsciiPropertyValue", exc);
            }
            finally
            {
                property = null;
                objPropertyValue = null;
                strEncoding = null;
            }

        }


        /// <summary>
        /// Maps the destination latitude reference letter: "N" and "S" become the class's latitude
        /// constants. Anything else, including "n" or an empty string, is returned unchanged.
        /// Unlike the neighbouring mappers, it has no try block.
        /// </summary>
        private string GetDestLatitudeRef(string latRef)
        {
            string strDestRef = latRef;
            switch (latRef)
            {
                case "N":
                    strDestRef = NORTH_LATITUDE;
                    break;
                case "S":
                    strDestRef = SOUTH_LATITUDE;
                    break;
            }
            return strDestRef;
        }
        /// <summary>
        /// DESTINATION - KM,MI,NA
        /// </summary>
        private string GetGPSDestDistanceRef(string DestDistRef)
        {
            // Starts from the input so that an unrecognised unit letter passes through. For
            // example, "K" yields KILOMETERS, "N" yields KNOTS, and "X" stays "X".
            string strDestDistanceRef = DestDistRef;
            try
            {
                switch(DestDistRef)
                {
                    case "K":
                        strDestDistanceRef = KILOMETERS;
                        break;
                    case "M":
                        strDestDistanceRef = MILES;
                        break;
                    case "N":
                        strDestDistanceRef = KNOTS;
                        break;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME,"GPSDestDistanceRef",exc);
            }
            return strDestDistanceRef;
        }

        
        /// <summary>
        /// Follows the same pattern as the two direction mappers below: "T" becomes TRUE_DIRECTION,
        /// "M" becomes MAGNETIC_DIRECTION, and any other text is returned as given.
        /// </summary>
        private string GetGPSTrackRef(string TrackRef)
        {
            string strTrackRef = TrackRef;
            try
            {
                switch(TrackRef)
                {
                    case "T":
                        strTrackRef = TRUE_DIRECTION;
                        break;
                    case "M":
                        strTrackRef = MAGNETIC_DIRECTION;
                        break;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME,"GetGPSTrackRef",exc);
            }
            return strTrackRef;
        }
        /// <summary>
        /// Applies the same "T"/"M" translation to the destination bearing reference. An unknown
        /// letter is kept verbatim.
        /// </summary>
        private string GetGPSDestBearingRef(string DestBearingRef)
        {
            string strDestBearRef = DestBearingRef;
            try
            {
                switch(DestBearingRef)
                {
                    case "T":
                        strDestBearRef = TRUE_DIRECTION;
                        break;
                    case "M":
                        strDestBearRef = MAGNETIC_DIRECTION;
                        break;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetGPSDestBearingRef", exc);
            }
            return strDestBearRef;
        }
        /// <summary>
        /// Applies the same "T"/"M" translation to the image direction reference, with pass-through
        /// for other text.
        /// </summary>
        private string GetGPSImageDirectionRef(string ImageDirRef)
        {
            string strImageDirectionRef = ImageDirRef;
            try
            {
                switch(ImageDirRef)
                {
                    case "T":
                        strImageDirectionRef = TRUE_DIRECTION;
                        break;
                    case "M":
                        strImageDirectionRef =MAGNETIC_DIRECTION;
                        break;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetGPSImageDirectionRef", exc);
            }
            return strImageDirectionRef;
        }
        private string GetGPSSpeedRef(string GpsSpeedRef)
        {
            string strGpsSpeedRef = GpsSpeedRef;
            try
            {
                switch(GpsSpeedRef)
                {
                    case "K":
                        // Here "K" and "M" map to literal per-hour text rather than to the
                        // KILOMETERS and MILES constants used for distance, while "N" reuses
                        // KNOTS.
                        strGpsSpeedRef = "Kilometers per hour";
                        break;
                    case "M":
                        strGpsSpeedRef ="Miles per hour";
                        break;
                    case "N":
                        strGpsSpeedRef = KNOTS;
                        break;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetGPSSpeedRef", exc);
            }
            return strGpsSpeedRef;
        }
        /// <summary>
        /// Only the digit strings "2" and "3" are translated. Other values, such as "0" or an empty
        /// string, are returned unchanged.
        /// </summary>
        private string GetGPSMeasureMode(string measureMode)
        {

            string strGPSMeasureMode = measureMode;
            try
            {
                switch(measureMode)
                {
                    case "2":
                        strGPSMeasureMode = TwoDimensionalMeasurement;
                        break;
                    case "3":
                        strGPSMeasureMode = ThreeDimensionalMeasurement;
                        break;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetGPSMeasureMode", exc);
            }
            return strGPSMeasureMode;
        }

        /// <summary>
        /// Gets color space string
        /// </summary>
        private string GetColorSpaceString(string colorSpace)
        {
            // Unlike the other mappers, unmatched input is not passed through. Only "1" gives
            // sRGB, and every other value, including null, gives Uncalibrated. Because the caller
            // reads this entry as a signed Int16, a stored 0xFFFF arrives as "-1" and also lands
            // on Uncalibrated.
            string strColorSpace = null;
            try
            {
                switch (colorSpace)
                {
                    case "1":
                        strColorSpace = sRGB;
                        break;
                    default:
                        strColorSpace = Uncalibrated;
                        break;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetColorSpaceString", exc);
            }
            return strColorSpace;
        }

        /// <summary>
        /// Handles entries whose payload is a 16-bit integer. Only the first two bytes of Value are
        /// read, so for an entry holding several values, such as one per sample, only the first one
        /// is stored.
        /// </summary>
        private void SetInt16PropertyValue(PropertyItem property, ref ImageItem objImageItem)
        {
            object objPropertyValue = null;
            try
            {
                // BitConverter uses the machine's byte order, and the result is signed, so stored
                // values from 32768 to 65535 come out negative. A Value shorter than two bytes
                // throws and is logged below. The short is boxed into objPropertyValue, so its
                // ToString gives plain decimal text such as "2" for the mappers.
                objPropertyValue = BitConverter.ToInt16(property.Value, 0);
                switch (property.Id.ToString())
                {
                    case "37383":
                        if (objPropertyValue != null)
                        {
                            // Metering mode, like most codes in this switch, reaches its mapper as
                            // decimal text rather than as a number.
                            objImageItem.MeteringMode = GetMeteringModeString(objPropertyValue.ToString());
                        }
                        break;
                    case "531":
                        if (objPropertyValue != null)
                        {
                            objImageItem.YCbCrPositioning = GetYCbCrPositioningString(objPropertyValue.ToString());
                        }
                        break;
                    case "34850":
                        if (objPropertyValue != null)
                        {
                            objImageItem.ExposureProgram = GetExposureProgramString(objPropertyValue.ToString());
                        }
                        break;
                    case "37385":
                        if (objPropertyValue != null)
                        {
                            // FlashStatus gets the numeric short, read again from the same bytes,
                            // rather than the decimal string passed to the other mappers.
                            objImageItem.FlashStatus = GetFlashStatus(BitConverter.ToInt16(property.Value, 0));
                        }
                        break;
                    case "40961":
                        if (objPropertyValue != null)
                        {
                            objImageItem.ColorSpace = GetColorSpaceString(objPropertyValue.ToString());
                        }
                        break;
                    case "37384":
                        objImageItem.LightSource = GetExifLightSource(objPropertyValue.ToString());
                        break;
                    case "41985":
                        objImageItem.CustomRendered = GetCustomRenderedString(objPropertyValue.ToString());
                        break;
                    case "41987":
                        objImageItem.WhiteBalance = GetWhiteBalanceString(objPropertyValue.ToString());
                        break;
                    case "41990":
                        objImageItem.SceneCaptureType = GetSceneCaptureType(objPropertyValue.ToString());
                        break;
                    case "41991":
                        objImageItem.GainControl = GetGainControl(objPropertyValue.ToString());
                        break;
                    case "41992":
                        objImageItem.Contrast = GetContrast(objPropertyValue.ToString());
                        break;
                    case "41993":
                        objImageItem.Saturation = GetSaturation(objPropertyValue.ToString());
                        break;
                    case "41994":
                        objImageItem.Sharpness = GetSharpness(objPropertyValue.ToString());
                        break;
                    case "41996":
                        objImageItem.SubjectDistance = GetSubjectDistanceRange(objPropertyValue.ToString());
                        break;
                    // Id 30 is the only GPS id in this switch. Every other case is an image id of
                    // 258 or above.
                    case "30":
                        objImageItem.GPSDifferential = GetGPSDifferential(objPropertyValue.ToString());
                        break;
                    case "37392":
                        objImageItem.FocalPlaneResolutionUnit = GetFocalPlaneResolutionUnit(System.Convert.ToString(objPropertyValue));
                        break;
                    case "34855":
                        // Values copied without a mapper are stored as the decimal form of the
                        // signed short. For example, a stored 100 becomes "100", and a stored
                        // 65535 becomes "-1".
                        objImageItem.ISOSpeedRatings = System.Convert.ToString(objPropertyValue);
                        break;
                    case "259":
                        objImageItem.Compression = GetCompression(System.Convert.ToString(objPropertyValue));
                        break;
                    case "258":
                        // Only the first sample's bit count is kept, even when the entry lists one
                        // per channel.
                        objImageItem.BitsPerSample = System.Convert.ToString(objPropertyValue);
                        break;
                    case "37399":
                        objImageItem.SensingMethod = GetSensingMethod(System.Convert.ToString(objPropertyValue));
                        break;
                    case "37396":
                        objImageItem.SubjectLocation = System.Convert.ToString(objPropertyValue);
                        break;
                    case "338":
                        objImageItem.ExtraSamples = System.Convert.ToString(objPropertyValue);
                        break;
                    case "266":
                        objImageItem.FillOrder = GetFillOrder(System.Convert.ToString(objPropertyValue));
                        break;
                    case "290":
                        objImageItem.GrayResponseUnit = GetGrayResponseUnit(System.Convert.ToString(objPropertyValue));
                        break;
                    case "321":
                        objImageItem.HalftoneHints = System.Convert.ToString(objPropertyValue);
                        break;
                    case "332":
                        objImageItem.Inkset = GetInkSet(System.Convert.ToString(objPropertyValue));
                        break;
                    case "515":
                        objImageItem.JPEGRestartInterval = System.Convert.ToString(objPropertyValue);
                        break;
                    case "334":
                        objImageItem.NumberOfInks = System.Convert.ToString(objPropertyValue);
                        break;
                    case "274":
                        objImageItem.Orientation = GetOrientation(System.Convert.ToString(objPropertyValue));
                        break;
                    case "262":
                        objImageItem.PhotometricInterp = GetPhotometricInterp(System.Convert.ToString(objPropertyValue));
                        break;
                    case "284":
                        objImageItem.PlanarConfig = GetPlanarConfig(System.Convert.ToString(objPropertyValue));
                        break;
                    case "317":
                        objImageItem.Predictor = GetPredictor(System.Convert.ToString(objPropertyValue));
                        break;
                    case "339":
                        objImageItem.SampleFormat = GetSampleFormat(System.Convert.ToString(objPropertyValue));
                        break;
                    case "277":
                        objImageItem.SamplesPerPixel = System.Convert.ToString(objPropertyValue);
                        break;
                    case "341":
                        objImageItem.SMaxSampleValue = System.Convert.ToString(objPropertyValue);
                        break;
                    case "340":
                        objImageItem.SMinSampleValue = System.Convert.ToString(objPropertyValue);
                        break;
                    case "263":
                        objImageItem.ThreshHolding = GetThreshHolding(System.Convert.ToString(objPropertyValue));
                        break;
                    case "325":
                        objImageItem.TileByteCounts = System.Convert.ToString(objPropertyValue);
                        break;
                    case "323":
                        objImageItem.TileLength = System.Convert.ToString(objPropertyValue);
                        break;
                    case "324":
                        objImageItem.TileOffset = System.Convert.ToString(objPropertyValue);
                        break;
                    case "322":
                        objImageItem.TileWidth = System.Convert.ToString(objPropertyValue);
                        break;
                    case "342":
                        objImageItem.TransferRange = System.Convert.ToString(objPropertyValue);
                        break;
                    case "265":
                        // Convert.ToInt16 on the boxed short returns the same value, so CellHeight
                        // and CellWidth keep the raw number instead of its text.
                        objImageItem.CellHeight = Convert.ToInt16(objPropertyValue);
                        break;
                    case "264":
                        objImageItem.CellWidth = Convert.ToInt16(objPropertyValue);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                // A failure here, such as a too-short Value or a throwing setter, is logged and
                // the entry is skipped. Properties set by earlier calls stay as they are.
                m_objLogFile.LogError(CLASS_NAME, "SetInt16PropertyValue", exc);
            }
            finally
            {
                property = null;
                objPropertyValue = null;
            }
        }
        /// <summary>
        /// ThreshHolding
        /// </summary>
        private string GetThreshHolding(string threshold)
        {
            // Maps codes "1" to "3" to the thresholding constants. Any other code, such as "0" or
            // a negative value, is returned as given.
            string strThresh = threshold;
            switch(threshold)
            {
                case "1":
                    strThresh = THRESHOLDING_NO_DITHERING_HALFTONING;
                    break;
                case "2":
                    strThresh = THRESHOLDING_ORDERED_DITHER_HALFTONE;
                    break;
                case "3":
                    strThresh = THRESHOLDING_RANDOMIZED_DITHER;
                    break;
            }
            return strThresh;
        }

        private string GetSampleFormat(string format)
        {
            // Codes "1" to "6" map to the six SAMPLE_FORMAT constants. Any other text is returned
            // unchanged.
            string strSampleFormat = format;
            switch(format)
            {
                case "1":
                    strSampleFormat = SAMPLE_FORMAT_UNSIGNED;
                    break;
                case "2":
                    strSampleFormat = SAMPLE_FORMAT_SIGNED;
                    break;
                case "3":
                    strSampleFormat = SAMPLE_FORMAT_FLOAT;
                    break;
                case "4":
                    strSampleFormat = SAMPLE_FORMAT_UNDEFINED;
                    break;
                case "5":
                    strSampleFormat = SAMPLE_FORMAT_COMPLEX_INT;
                    break;
                case "6":
                    strSampleFormat = SAMPLE_FORMAT_COMPLEX_FLOAT;
                    break;
            }
            return strSampleFormat;
        }

        private string GetPredictor(string predictorVal)
        {
            string strPredictor = predictorVal;

            switch(predictorVal)
            {
                case "1":
                    // Code "1" maps to the literal "None" instead of a class constant, and code
                    // "2" maps to PREDICTOR_HORD_DIFF. Other codes pass through unchanged.
                    strPredictor = "None";
                    break;
                case "2":
                    strPredictor = PREDICTOR_HORD_DIFF;
                    break;
            }
            return strPredictor;
        }

        private string GetPlanarConfig(string config)
        {
            // Only "1" and "2" are translated. Otherwise the returned text is the raw digits, such
            // as "0" or "-1".
            string strPlanar = config;

            switch(config)
            {
                case "1":
                    strPlanar = PLANAR_CHUNKY;
                    break;
                case "2":
                    strPlanar = PLANAR_PLANAR;
                    break;
            }
            return strPlanar;
        }


        #endregion //Private Methods
    }
}
