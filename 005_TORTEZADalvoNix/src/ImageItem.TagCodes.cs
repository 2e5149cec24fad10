/*
 * Turns image metadata tag codes, held as strings, into readable text, and also provides a small
 * integer-to-hexadecimal converter. Each lookup method works the same way: the result starts as
 * the input, a switch compares that input by exact text against the known codes, and a match
 * replaces the result with a class constant or a literal. Unmatched input is returned unchanged.
 * Most lookups wrap the switch in try/catch and send any exception to m_objLogFile.LogError,
 * tagged with CLASS_NAME and the method's name. The only shared state the methods use is that
 * logger, so the methods do not depend on being called in any order.
 */
using System;
using Logger;

namespace TORTEZA.DalvoNix
{
    public partial class ImageItem : GenericDocumentItem
    {
        #region METHODS

        #region getPhotometricInterp
        /// <summary>
        /// Maps a photometric interpretation code to its label, for example "2" to
        /// PHOTOMETRIC_INTERP_RGB. There is no try/catch, so nothing here is logged.
        /// </summary>
        private string GetPhotometricInterp(string interp)
        {
            // Seeding the result with the input is what makes the pass-through work: any code
            // without a case, such as "11", comes back as "11".
            string InterpString = interp;

            // A string switch compares by exact, case-sensitive text, so "02" or " 2" does not
            // match "2" and is returned as given. A null argument matches no case and the method
            // returns null without throwing.
            switch (interp)
            {
                case "0":
                    InterpString = PHOTOMETRIC_INTERP_WHITE_ZERO;
                    break;
                case "1":
                    InterpString = PHOTOMETRIC_INTERP_BLACK_ZERO;
                    break;
                case "2":
                    InterpString = PHOTOMETRIC_INTERP_RGB;
                    break;
                case "3":
                    InterpString = PHOTOMETRIC_INTERP_RGB_PALETTE;
                    break;
                case "4":
                    InterpString = PHOTOMETRIC_INTERP_TRANSPARENCY_MASK;
                    break;
                case "5":
                    // Code 5 produces the literal text "CMYK", the same text that GetInkSet
                    // returns for its code 1.
                    InterpString = "CMYK";
                    break;
                case "6":
                    InterpString = PHOTOMETRIC_INTERP_YCBCR;
                    break;
                case "8":
                    InterpString = PHOTOMETRIC_INTERP_CIELAB;
                    break;
                case "9":
                    InterpString = PHOTOMETRIC_INTERP_ICCLAB;
                    break;
                case "10":
                    InterpString = PHOTOMETRIC_INTERP_ITULAB;
                    break;
                // The large codes are matched as text like the small ones, so no parsing or range
                // check is involved and the numeric size does not matter.
                case "32803":
                    InterpString = PHOTOMETRIC_INTERP_COLOR_FILTER_ARRAY;
                    break;
                case "32844":
                    InterpString = PHOTOMETRIC_INTERP_PIXAR_LOGL;
                    break;
                case "32845":
                    InterpString = PHOTOMETRIC_INTERP_PIXAR_LOGLuv;
                    break;
                case "34892":
                    InterpString = PHOTOMETRIC_INTERP_LINEAR_LAW;
                    break;
            }

            return InterpString;
        }
        #endregion

        #region getOrientation
        /// <summary>
        /// Maps an orientation code from "1" to "8" to a rotation or mirror label constant. Any
        /// other text, including null, is returned as it came in.
        /// </summary>
        private string GetOrientation(string orientation)
        {
            string RotatedOrientation = orientation;

            switch (orientation)
            {
                case "1":
                    RotatedOrientation = ORIENTATION_HORZ;
                    break;
                case "2":
                    RotatedOrientation = ORIENTATION_MIRROR_HORZ;
                    break;
                case "3":
                    RotatedOrientation = ORIENTATION_ROTATE_180;
                    break;
                case "4":
                    RotatedOrientation = ORIENTATION_MIRROR_VERT;
                    break;
                case "5":
                    RotatedOrientation = ORIENTATION_MIRROR_HORZ_ROTATE_270;
                    break;
                case "6":
                    RotatedOrientation = ORIENTATION_ROTATE_90;
                    break;
                case "7":
                    RotatedOrientation = ORIENTATION_MIRROR_HORZ_ROTATE_90;
                    break;
                case "8":
                    RotatedOrientation = ORIENTATION_ROTATE_270;
                    break;
            }

            return RotatedOrientation;
        }
        #endregion

        #region getInkSet
        /// <summary>
        /// Maps an ink set code, where "1" gives the literal "CMYK" and "2" gives INKSET_NOT_CMYK.
        /// Anything else passes through unchanged.
        /// </summary>
        private string GetInkSet(string inkSet)
        {
            string ink = inkSet;

            switch (inkSet)
            {
                case "1":
                    ink = "CMYK";
                    break;
                case "2":
                    ink = INKSET_NOT_CMYK;
                    break;
            }

            return ink;
        }
        #endregion

        #region getGrayResponseUnit
        /// <summary>
        /// Maps a gray response unit code from "1" to "5" to one of the GRAY_RESPONSE_UNIT
        /// constants. Unmatched text, including null, is returned untouched.
        /// </summary>
        private string GetGrayResponseUnit(string responseUnit)
        {
            string units = responseUnit;

            switch (responseUnit)
            {
                case "1":
                    units = GRAY_RESPONSE_UNIT_01;
                    break;
                case "2":
                    units = GRAY_RESPONSE_UNIT_001;
                    break;
                case "3":
                    units = GRAY_RESPONSE_UNIT_0001;
                    break;
                case "4":
                    units = GRAY_RESPONSE_UNIT_1E05;
                    break;
                case "5":
                    units = GRAY_RESPONSE_UNIT_1E06;
                    break;
            }

            return units;
        }
        #endregion

        #region getFillOrder
        /// <summary>
        /// Maps a fill order code, where "1" gives the literal "Normal" and "2" gives
        /// FILL_ORDER_RESERVED. The result is held in fillOrder, which is independent of the
        /// parameter cleared in the finally block.
        /// </summary>
        private string GetFillOrder(string order)
        {
            string fillOrder = order;

            try
            {
                // If an exception is raised here, it is logged and fillOrder still holds either
                // the input or the label already assigned.
                switch (order)
                {
                    case "1":
                        fillOrder = "Normal";
                        break;
                    case "2":
                        fillOrder = FILL_ORDER_RESERVED;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetFillOrder", ex);
            }
            finally
            {
                // The string is passed by value, so this assignment changes only the local copy.
                // The caller's variable is not affected.
                order = null;   //Garbage Collection
            }

            return fillOrder;
        }
        #endregion

        #region getSensingMethod
        /// <summary>
        /// Maps a sensing method code from "1" to "8" to a SENSING_METHOD constant. Unlisted codes
        /// are returned as given.
        /// </summary>
        private string GetSensingMethod(string sensing)
        {
            string MethodOfSensing = sensing;

            try
            {
                // The switch reads MethodOfSensing, which still equals sensing at this point, so
                // the matching is the same as switching on the parameter.
                switch (MethodOfSensing)
                {
                    case "1":
                        MethodOfSensing = SENSING_METHOD_MONOCHROME;
                        break;
                    case "2":
                        MethodOfSensing = SENSING_METHOD_ONE_CHIP;
                        break;
                    case "3":
                        MethodOfSensing = SENSING_METHOD_TWO_CHIP;
                        break;
                    case "4":
                        MethodOfSensing = SENSING_METHOD_THREE_CHIP;
                        break;
                    case "5":
                        MethodOfSensing = SENSING_METHOD_COLOR_SEQUENTIAL;
                        break;
                    case "6":
                        MethodOfSensing = SENSING_METHOD_MONOCHROME_LINEAR;
                        break;
                    case "7":
                        MethodOfSensing = SENSING_METHOD_TRILINEAR;
                        break;
                    case "8":
                        MethodOfSensing = SENSING_METHOD_COLOR_SEQUENTIAL_LINEAR;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetSensingMethod", ex);
            }

            return MethodOfSensing;
        }
        #endregion

        #region getCompression
        /// <summary>
        /// Maps a compression code to a label. It is the largest table here and covers small codes,
        /// vendor codes in the 32766–34892 range, and 65000 and 65535. An unmatched code is
        /// returned as the original text.
        /// </summary>
        private string GetCompression(string compression)
        {
            string CompressType = compression;

            try
            {
                // Matching is by exact text, so a value such as "5.0" or "05" taken from a
                // formatted source does not match "5" and is returned unchanged.
                switch (compression)
                {
                    case "1":
                        CompressType = "Uncompressed";
                        break;
                    case "2":
                        CompressType = COMPRESSION_CCITT1D;
                        break;
                    case "3":
                        CompressType = COMPRESSION_T4GROUP3_FAX;
                        break;
                    case "4":
                        CompressType = COMPRESSION_T6GROUP4_FAX;
                        break;
                    case "5":
                        CompressType = COMPRESSION_LZW;
                        break;
                    case "6":
                        CompressType = COMPRESSION_JPEG_OLD_STYLE;
                        break;
                    case "7":
                        CompressType = COMPRESSION_JPEG;
                        break;
                    case "8":
                        CompressType = COMPRESSION_ADOBE_DEFLATE;
                        break;
                    case "9":
                        CompressType = COMPRESSION_JBIGBW;
                        break;
                    case "10":
                        CompressType = COMPRESSION_JBIGCOLOR;
                        break;
                    // Codes "7" and "99" both produce COMPRESSION_JPEG, so a caller cannot tell
                    // these two codes apart from the returned text.
                    case "99":
                        CompressType = COMPRESSION_JPEG;
                        break;
                    case "262":
                        CompressType = COMPRESSION_KODAK262;
                        break;
                    case "32766":
                        CompressType = COMPRESSION_NEXT;
                        break;
                    case "32767":
                        CompressType = COMPRESSION_SONY_ARW;
                        break;
                    case "32769":
                        CompressType = COMPRESSION_PACKED_RAW;
                        break;
                    case "32770":
                        CompressType = COMPRESSION_SAMGSUNG_SRW;
                        break;
                    case "32771":
                        CompressType = COMPRESSION_CCIRLEW;
                        break;
                    case "32773":
                        CompressType = COMPRESSION_PACKBITS;
                        break;
                    case "32809":
                        CompressType = COMPRESSION_THUNDERSCAN;
                        break;
                    case "32867":
                        CompressType = COMPRESSION_KODAK_KDC;
                        break;
                    case "32895":
                        CompressType = COMPRESSION_IT8CTPAD;
                        break;
                    case "32896":
                        CompressType = COMPRESSION_IT8LW;
                        break;
                    case "32897":
                        CompressType = COMPRESSION_IT8MP;
                        break;
                    case "32898":
                        CompressType = COMPRESSION_IT8BL;
                        break;
                    case "32908":
                        CompressType = COMPRESSION_PIXAR_FILM;
                        break;
                    case "32909":
                        CompressType = COMPRESSION_PIXAR_LOG;
                        break;
                    case "32946":
                        CompressType = COMPRESSION_DEFLATE;
                        break;
                    case "32947":
                        CompressType = COMPRESSION_DCS;
                        break;
                    case "34661":
                        CompressType = COMPRESSION_JBIG;
                        break;
                    case "34676":
                        CompressType = COMPRESSION_SGILOG;
                        break;
                    case "34677":
                        CompressType = COMPRESSION_SGILOG24;
                        break;
                    case "34712":
                        CompressType = COMPRESSION_JPEG2000;
                        break;
                    case "34713":
                        CompressType = COMPRESSION_NIKON_NEF;
                        break;
                    case "34715":
                        CompressType = COMPRESSION_JBIG2_TIFF_FX;
                        break;
                    case "34718":
                        CompressType = COMPRESSION_MDI_BINARY;
                        break;
                    case "34719":
                        CompressType = COMPRESSION_MDI_PROGRESSIVE;
                        break;
                    case "34720":
                        CompressType = COMPRESSION_MDI_VECTOR;
                        break;
                    // "34892" also appears in GetPhotometricInterp with a different meaning. Each
                    // method has its own table, so the same text decodes by which tag is being
                    // read.
                    case "34892":
                        CompressType = COMPRESSION_LOSSY_JPEG;
                        break;
                    case "65000":
                        CompressType = COMPRESSION_KODAK_DCR;
                        break;
                    case "65535":
                        CompressType = COMPRESSION_PENTAX_PEF;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetCompression", ex);
            }

            return CompressType;
        }
        #endregion

        #region getFocalPlaneResolutionUnit
        /// <summary>
        /// Maps a focal plane resolution unit code from "1" to "5" to a unit label. Codes 1 and 4
        /// use the literals "None" and "mm", and the others use constants.
        /// </summary>
        private string GetFocalPlaneResolutionUnit(string resolutionUnit)
        {
            string ResolutionString = resolutionUnit;

            try
            {
                switch (resolutionUnit)
                {
                    case "1":
                        ResolutionString = "None";
                        break;
                    case "2":
                        ResolutionString = FOCAL_PLANE_RES_INCHES;
                        break;
                    case "3":
                        ResolutionString = FOCAL_PLANE_RES_CM;
                        break;
                    case "4":
                        ResolutionString = "mm";
                        break;
                    case "5":
                        ResolutionString = FOCAL_PLANE_RES_UM;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetFocalPlaneResolutionUnit", ex);
            }
            finally
            {
                // The returned value is ResolutionString, which already holds its own reference,
                // so clearing the parameter does not affect the result.
                resolutionUnit = null;  //Garbage Collection
            }

            return ResolutionString;
        }
        #endregion

        #region getGPSDifferential
        /// <summary>
        /// Maps a GPS differential code, where "0" means a measurement without differential
        /// correction and "1" means correction applied. Other text passes through.
        /// </summary>
        private string GetGPSDifferential(string differentialType)
        {
            string DifferentialValue = differentialType;

            try
            {
                switch (differentialType)
                {
                    case "0":
                        DifferentialValue = MEASUREMENT_WITHOUT_DIFFERENTIAL;
                        break;
                    case "1":
                        DifferentialValue = DIFFERENTIAL_CORRECTION_APPLIED;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetGPSDifferential", ex);
            }

            return DifferentialValue;
        }
        #endregion

        #region getSubjectDistanceRange
        /// <summary>
        /// Maps a subject distance range code from "0" to "3". "0" gives the literal "Unknown", and
        /// 1 to 3 give MACRO, CLOSE_VIEW and DISTANT_VIEW.
        /// </summary>
        private string GetSubjectDistanceRange(string rangeType)
        {
            string DistanceRangeType = rangeType;

            try
            {
                switch (rangeType)
                {
                    case "0":
                        DistanceRangeType = "Unknown";
                        break;
                    case "1":
                        DistanceRangeType = MACRO;
                        break;
                    case "2":
                        DistanceRangeType = CLOSE_VIEW;
                        break;
                    case "3":
                        DistanceRangeType = DISTANT_VIEW;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetSubjectDistanceRange", ex);
            }

            return DistanceRangeType;
        }
        #endregion

        #region getSharpness
        /// <summary>
        /// Maps a sharpness code, where "0" gives the literal "Normal" and 1 and 2 give SOFT and
        /// HARD.
        /// </summary>
        private string GetSharpness(string SharpnessType)
        {
            string sharpness = SharpnessType;

            try
            {
                switch (SharpnessType)
                {
                    case "0":
                        sharpness = "Normal";
                        break;
                    case "1":
                        // SOFT and HARD are the same constants that GetContrast uses, so sharpness
                        // and contrast labels come out identical for equal codes.
                        sharpness = SOFT;
                        break;
                    case "2":
                        sharpness = HARD;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetSharpness", ex);
            }

            return sharpness;
        }
        #endregion

        #region getSaturation
        /// <summary>
        /// Maps a saturation code, where "0" gives "Normal" and 1 and 2 give LOW_SATURATION and
        /// HIGH_SATURATION. Unlisted codes are returned as given.
        /// </summary>
        private string GetSaturation(string SaturationType)
        {
            string saturation = SaturationType;

            try
            {
                switch (SaturationType)
                {
                    case "0":
                        saturation = "Normal";
                        break;
                    case "1":
                        saturation = LOW_SATURATION;
                        break;
                    case "2":
                        saturation = HIGH_SATURATION;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetSaturation", ex);
            }

            return saturation;
        }
        #endregion

        #region getContrast
        /// <summary>
        /// Maps a contrast code with the same three codes and output texts as GetSharpness.
        /// Changing SOFT or HARD changes both methods' output.
        /// </summary>
        private string GetContrast(string ContrastType)
        {
            string contrast = ContrastType;

            try
            {
                switch (ContrastType)
                {
                    case "0":
                        contrast = "Normal";
                        break;
                    case "1":
                        contrast = SOFT;
                        break;
                    case "2":
                        contrast = HARD;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetContrast", ex);
            }

            return contrast;
        }
        #endregion

        #region getSceneCaptureType
        /// <summary>
        /// Maps a scene capture type code from "0" to "3" to STANDARD, LANDSCAPE, PORTRAIT or
        /// NIGHT_SCENE. Other text passes through.
        /// </summary>
        private string GetSceneCaptureType(string type)
        {
            string capture = type;

            try
            {
                switch (type)
                {
                    case "0":
                        capture = STANDARD;
                        break;
                    case "1":
                        capture = LANDSCAPE;
                        break;
                    case "2":
                        capture = PORTRAIT;
                        break;
                    case "3":
                        capture = NIGHT_SCENE;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetSceneCaptureType", ex);
            }

            return capture;
        }
        #endregion

        #region getGainControl
        /// <summary>
        /// Maps a gain control code from "0" to "4". "0" gives the literal "None", and 1 to 4 give
        /// the low and high gain up and gain down constants.
        /// </summary>
        private string GetGainControl(string controlType)
        {
            string gain = controlType;

            try
            {
                switch (controlType)
                {
                    case "0":
                        gain = "None";
                        break;
                    case "1":
                        gain = LOW_GAIN_UP;
                        break;
                    case "2":
                        gain = HIGH_GAIN_UP;
                        break;
                    case "3":
                        gain = LOW_GAIN_DOWN;
                        break;
                    case "4":
                        gain = HIGH_GAIN_DOWN;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetGainControl", ex);
            }

            return gain;
        }
        #endregion

        #region getWhiteBalanceString
        /// <summary>
        /// Maps a white balance code, where "0" gives AUTO_WHITE_BALANCE and "1" gives
        /// MANUAL_WHITE_BALANCE. Other text is returned as received.
        /// </summary>
        private string GetWhiteBalanceString(string WhiteBalance)
        {
            string balance = WhiteBalance;

            try
            {
                switch (WhiteBalance)
                {
                    case "0":
                        balance = AUTO_WHITE_BALANCE;
                        break;
                    case "1":
                        balance = MANUAL_WHITE_BALANCE;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetWhiteBalanceString", ex);
            }

            return balance;
        }
        #endregion

        #region getGPSStatus
        /// <summary>
        /// Unlike the other lookups, this one matches letters rather than digits: "A" and "V".
        /// Matching is case-sensitive, so lowercase "a" or "v" is returned unchanged.
        /// </summary>
        private string GetGPSStatus(string Status)
        {
            string status = Status;

            try
            {
                switch (Status)
                {
                    case "A":
                        status = MEASUREMENT_IN_PROGRESS;
                        break;
                    case "V":
                        status = MEASUREMENT_INTEROPERABILITY;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetGPSStatus", ex);
            }

            return status;
        }
        #endregion

        #region getExposureProgramString
        /// <summary>
        /// Maps an exposure program code from "0" to "9" to a label. Code "0" maps to NOT_DEFINED
        /// rather than passing through.
        /// </summary>
        private string GetExposureProgramString(string GetExposureProgram)
        {
            
            // ToString on a string gives back the same text. Because this call sits before the
            // try, a null argument throws NullReferenceException here and the exception reaches
            // the caller without being logged.
            string program = GetExposureProgram.ToString();

            try
            {
                // The switch calls ToString again on the same value, so it compares the same text
                // that program was seeded with.
                switch (GetExposureProgram.ToString())
                {
                    case "0":
                        program = NOT_DEFINED;
                        break;
                    case "1":
                        program = MANUAL;
                        break;
                    case "2":
                        program = NORMAL_PROGRAM;
                        break;
                    case "3":
                        program = APERTURE_PRIORITY;
                        break;
                    case "4":
                        program = SHUTTER_PRIORITY;
                        break;
                    case "5":
                        program = CREATIVE_PROGRAM;
                        break;
                    case "6":
                        program = ACTION_PROGRAM;
                        break;
                    case "7":
                        program = PORTRAIT_MODE;
                        break;
                    case "8":
                        program = LANDSCAPE_MODE;
                        break;
                    case "9":
                        program = BULB;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetExposureProgramString", ex);
            }

            return program;

        }
        #endregion

        #region convertDecimalToHex
        /// <summary>
        /// Convert a decimal value to a hex value.
        /// </summary> 
        /// <param name="DecimalNum">Decimal Number</param>
        /// <returns>Returns the Hex value</returns>
        internal string ConvertDecimalToHex(int DecimalNum)
        {
            // Both start null. A negative argument skips the zero check and the loop, so the
            // method returns null for it.
            string HexValue = null;
            string Hexstring = null;

            try
            {
                // The loop below runs only while the value is positive, so zero needs this case to
                // produce "0" instead of null.
                if (DecimalNum == 0)
                {
                    Hexstring = "0";
                }
                // Each pass takes one hexadecimal digit from the low end and then divides, so the
                // loop runs once per hex digit.
                while (DecimalNum > 0)
                {
                    // The remainder is always 0 to 15 here because the loop runs only while
                    // DecimalNum is positive.
                    int CurrentDigit = DecimalNum % 16;
                    // The switch matches the remainder's decimal text, so only "10" to "15" are
                    // turned into letters.
                    switch (CurrentDigit.ToString())
                    {
                        case "10":
                            HexValue = "A";
                            break;
                        case "11":
                            HexValue = "B";
                            break;
                        case "12":
                            HexValue = "C";
                            break;
                        case "13":
                            HexValue = "D";
                            break;
                        case "14":
                            HexValue = "E";
                            break;
                        case "15":
                            HexValue = "F";
                            break;
                        // Remainders 0 to 9 are already single characters, so their decimal text
                        // is used as the digit.
                        default:
                            HexValue = CurrentDigit.ToString();
                            break;
                    }
                    // Digits are found least significant first, so each new one is placed in
                    // front. On the first pass Hexstring is null, and string concatenation treats
                    // null as empty, so the result is just the digit.
                    Hexstring = HexValue + Hexstring;
                    // Integer division drops the digit just taken. For example, 255 gives "F" with
                    // 255/16 = 15, then 15 gives "F" with 15/16 = 0, which ends the loop with
                    // "FF".
                    DecimalNum = DecimalNum / 16;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "ConvertDecimalToHex", ex);
            }

            // Letters are uppercase with no prefix or padding. For example, 26 gives "A" then "1",
            // which yields "1A", and 0 yields "0".
            return Hexstring;
        }
        #endregion

        #region getYCbCrPositioningString
        /// <summary>
        /// Maps a YCbCr positioning code, where "1" gives CENTERED and "2" gives COSITED. Other
        /// text passes through.
        /// </summary>
        private string GetYCbCrPositioningString(string YCbCrPositioning)
        {
            // ToString runs outside the try, so a null argument throws here and reaches the caller
            // instead of being logged.
            string sPositioning = YCbCrPositioning.ToString();

            try
            {
                switch (YCbCrPositioning)
                {
                    case "1":
                        sPositioning = CENTERED;
                        break;
                    case "2":
                        sPositioning = COSITED;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetYCbCrPositioningString", ex);
            }

            return sPositioning;
        }
        #endregion

        #region getMeteringModeString
        /// <summary>
        /// Maps a metering mode code, where "0" to "6" give Unknown, AVERAGE,
        /// CENTER_WEIGHTED_AVERAGE, SPOT, MULTISPOT, PATTERN and PARTIAL. As with the YCbCr lookup,
        /// the ToString call before the try throws on null.
        /// </summary>
        private string GetMeteringModeString(string MeteringNum)
        {
            string MeteringMode = MeteringNum.ToString();

            try
            {
                switch (MeteringNum)
                {
                    case "0":
                        MeteringMode = "Unknown";
                        break;
                    case "1":
                        MeteringMode = AVERAGE;
                        break;
                    case "2":
                        MeteringMode = CENTER_WEIGHTED_AVERAGE;
                        break;
                    case "3":
                        MeteringMode = SPOT;
                        break;
                    case "4":
                        MeteringMode = MULTISPOT;
                        break;
                    case "5":
                        MeteringMode = PATTERN;
                        break;
                    case "6":
                        MeteringMode = PARTIAL;
                        break;
                    // "255" is the only code outside the 0–6 run. It maps to OTHER, while codes
                    // such as "7" come back as the digit text.
                    case "255":
                        MeteringMode = OTHER;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "GetMeteringModeString", ex);
            }

            return MeteringMode;

        }
        #endregion

        #endregion //METHODS

    }
}
