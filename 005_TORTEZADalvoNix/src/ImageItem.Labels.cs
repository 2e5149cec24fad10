/*
 * Holds, as private string constants of the partial class ImageItem, the fixed English labels for
 * coded EXIF and TIFF tag values, grouped by the tag they describe: light source, GPS references,
 * photometric interpretation, orientation, compression, flash and more. Being const, each text is
 * compiled into every place that reads it. Being private, it can be read only by members of
 * ImageItem, in any of its partial files. There are no methods or state here. Changing a string
 * changes the label wherever that constant is read, while renaming a constant changes no text.
 */
namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// The display texts that the Get... methods give for EXIF and TIFF tag values.
    /// </summary>
    public partial class ImageItem
    {
        // General
        private const string AV = "AV";
        private const string APEX = "APEX";
        /// <summary>
        /// A fixed literal rather than a formatted double.NaN, so this text never varies with the
        /// current culture's NaN symbol.
        /// </summary>
        private const string NAN = "NaN";
        private const string OTHER = "Other";
        /// <summary>
        /// sRGB and Uncalibrated are the two values the EXIF ColorSpace tag defines. Other colour
        /// space names sit in the Color space group further down.
        /// </summary>
        private const string sRGB = "sRGB";
        private const string Uncalibrated = "Uncalibrated";

        // Light source
        private const string DAYLIGHT = "Daylight";
        /// <summary>
        /// Light source texts for the EXIF LightSource tag. Each is a whole label with no code
        /// number in it.
        /// </summary>
        private const string FLUORESCENT = "Fluorescent";
        private const string TUNGSTEN = "Tungsten (incandescent light)";
        private const string FLASH = "Flash";
        private const string FINE_WEATHER = "Fine weather";
        private const string CLOUDY_WEATHER = "Cloudy weather";
        private const string SHADE = "Shade";
        /// <summary>
        /// The four fluorescent labels carry their colour-temperature band inside the text, so
        /// nothing needs to add a unit or range.
        /// </summary>
        private const string DAYLIGHT_FLORESCENT_D5700_7100K = "Daylight fluorescent (D 5700 - 7100K)";
        private const string DAY_WHITE_FLUORESCENT_N4600_5400K = "Day white fluorescent (N 4600 - 5400K)";
        private const string COOL_WHITE_FLUORESCENT_W3900_4500K = "Cool white fluorescent (W 3900 - 4500K)";
        private const string WHITE_FLUORESCENT_WW3200_3700K = "White fluorescent (WW 3200 - 3700K)";
        private const string STANDARD_LIGHT_A = "Standard light A";
        private const string STANDARD_LIGHT_B = "Standard light B";
        private const string STANDARD_LIGHT_C = "Standard light C";
        /// <summary>
        /// These four follow the order of their LightSource codes, which is why D50 comes after D75
        /// rather than before D55.
        /// </summary>
        private const string D55 = "D55";
        private const string D65 = "D65";
        private const string D75 = "D75";
        private const string D50 = "D50";
        private const string ISO_STUDIO_TUNGSTEN = "ISO studio tungsten";
        /// <summary>
        /// A separate constant from OTHER in the General group, so editing one label never changes
        /// the other.
        /// </summary>
        private const string OTHER_LIGHT_SOURCE = "Other light source";

        // GPS references
        private const string NORTH_LATITUDE = "North latitude";
        /// <summary>
        /// A GPS latitude or longitude is stored without a sign, so these reference texts are what
        /// tell north from south and east from west.
        /// </summary>
        private const string SOUTH_LATITUDE = "South latitude";
        private const string EAST_LONGITUDE = "East longitude";
        private const string WEST_LONGITUDE = "West longitude";
        /// <summary>
        /// The two texts of the GPS altitude reference, where 0 means above and 1 means below sea
        /// level.
        /// </summary>
        private const string ABOVE_SEA_LEVEL = "Above sea level";
        private const string BELOW_SEA_LEVEL = "Below sea level";
        /// <summary>
        /// Units for GPS speed references. The codes are K, M and N, so a stored N reads Knots, not
        /// North.
        /// </summary>
        private const string KILOMETERS = "Kilometers";
        private const string MILES = "Miles";
        private const string KNOTS = "Knots";
        /// <summary>
        /// The T and M choices of the GPS direction references. One pair of texts covers every tag
        /// that makes this choice.
        /// </summary>
        private const string TRUE_DIRECTION = "True direction";
        private const string MAGNETIC_DIRECTION = "Magnetic direction";
        /// <summary>
        /// GPS status A reads as measurement in progress and V as interoperability, so the
        /// one-letter code maps to a full label.
        /// </summary>
        private const string MEASUREMENT_IN_PROGRESS = "Measurement in progress";
        private const string MEASUREMENT_INTEROPERABILITY = "Measurement interoperability";
        /// <summary>
        /// GPS measure mode 2 or 3. The leading digit stays in the text so the label still shows
        /// the mode number.
        /// </summary>
        private const string TwoDimensionalMeasurement = "2-dimensional measurement";
        private const string ThreeDimensionalMeasurement = "3-dimensional measurement";
        /// <summary>
        /// GPS differential values 0 and 1, in that order.
        /// </summary>
        private const string MEASUREMENT_WITHOUT_DIFFERENTIAL = "Measurement without differential correction";
        private const string DIFFERENTIAL_CORRECTION_APPLIED = "Differential correction applied";

        // Photometric interpretation
        private const string PHOTOMETRIC_INTERP_WHITE_ZERO = "WhiteIsZero";
        /// <summary>
        /// Photometric interpretation labels, from WhiteIsZero and BlackIsZero for grey images
        /// through colour models and raw layouts.
        /// </summary>
        private const string PHOTOMETRIC_INTERP_BLACK_ZERO = "BlackIsZero";
        private const string PHOTOMETRIC_INTERP_RGB = "RGB";
        private const string PHOTOMETRIC_INTERP_RGB_PALETTE = "RGB Palette";
        /// <summary>
        /// Differs only in letter case from NEW_SUBFILE_TYPE_TRANSPARANCY_MASK further down.
        /// Because the two are separate constants, each tag keeps its own spelling.
        /// </summary>
        private const string PHOTOMETRIC_INTERP_TRANSPARENCY_MASK = "Transparency Mask";
        private const string PHOTOMETRIC_INTERP_YCBCR = "YCbCr";
        private const string PHOTOMETRIC_INTERP_CIELAB = "CIELab";
        private const string PHOTOMETRIC_INTERP_ICCLAB = "ICCLab";
        private const string PHOTOMETRIC_INTERP_ITULAB = "ITULab";
        private const string PHOTOMETRIC_INTERP_COLOR_FILTER_ARRAY = "Color Filter Array";
        private const string PHOTOMETRIC_INTERP_PIXAR_LOGL = "Pixar LogL";
        private const string PHOTOMETRIC_INTERP_PIXAR_LOGLuv = "Pixar LogLuv";
        private const string PHOTOMETRIC_INTERP_LINEAR_LAW = "Linear Raw";

        // Color space
        private const string COLOR_SPACE_GRAY_GAMMA = "Gray Gamma 2.2";
        /// <summary>
        /// Named colour spaces in addition to the sRGB and Uncalibrated labels in the General
        /// group.
        /// </summary>
        private const string COLOR_SPACE_ADOBE_RGB = "Adobe RGB";
        private const string COLOR_SPACE_PRO_PHOTO_RGB = "ProPhoto RGB";

        // Orientation
        private const string ORIENTATION_HORZ = "Horizontal (normal)";
        /// <summary>
        /// With ORIENTATION_HORZ above, the eight orientation texts are in the order of EXIF
        /// Orientation values 1 to 8. For example, value 6 reads Rotate 90 CW and value 8 reads
        /// Rotate 270 CW.
        /// </summary>
        private const string ORIENTATION_MIRROR_HORZ = "Mirror horizontal";
        private const string ORIENTATION_ROTATE_180 = "Rotate 180";
        private const string ORIENTATION_MIRROR_VERT = "Mirror vertical";
        private const string ORIENTATION_MIRROR_HORZ_ROTATE_270 = "Mirror horizontal and rotate 270 CW";
        private const string ORIENTATION_ROTATE_90 = "Rotate 90 CW";
        private const string ORIENTATION_MIRROR_HORZ_ROTATE_90 = "Mirror horizontal and rotate 90 CW";
        private const string ORIENTATION_ROTATE_270 = "Rotate 270 CW";

        // Ink set, gray response, fill order
        private const string INKSET_NOT_CMYK = "Not CMYK";
        /// <summary>
        /// Gray response unit texts written as fixed literals, so the digits and the e-notation
        /// never depend on culture number formatting. They run from a tenth down to a millionth,
        /// one step per unit value.
        /// </summary>
        private const string GRAY_RESPONSE_UNIT_01 = "0.1";
        private const string GRAY_RESPONSE_UNIT_001 = "0.001";
        private const string GRAY_RESPONSE_UNIT_0001 = "0.0001";
        private const string GRAY_RESPONSE_UNIT_1E05 = "1e-05";
        private const string GRAY_RESPONSE_UNIT_1E06 = "1e-06";
        private const string FILL_ORDER_RESERVED = "Reversed";

        // Sensing method
        private const string SENSING_METHOD_MONOCHROME = "Monochrome area";
        /// <summary>
        /// Sensing method labels. Area sensors come first and linear sensors after them.
        /// </summary>
        private const string SENSING_METHOD_ONE_CHIP = "One-chip color area";
        private const string SENSING_METHOD_TWO_CHIP = "Two-chip color area";
        private const string SENSING_METHOD_THREE_CHIP = "Three-chip color area";
        private const string SENSING_METHOD_COLOR_SEQUENTIAL = "Color sequential area";
        private const string SENSING_METHOD_MONOCHROME_LINEAR = "Monochrome linear";
        private const string SENSING_METHOD_TRILINEAR = "Trilinear";
        private const string SENSING_METHOD_COLOR_SEQUENTIAL_LINEAR = "Color sequential linear";

        // Compression
        private const string COMPRESSION_CCITT1D = "CCITT 1D";
        /// <summary>
        /// Labels for TIFF Compression codes, from fax and LZW through vendor raw codecs. Pairs
        /// such as JPEG and Lossy JPEG, or Deflate and Adobe Deflate, read alike but stay separate
        /// so that each code keeps a distinct label.
        /// </summary>
        private const string COMPRESSION_T4GROUP3_FAX = "T4/Group 3 Fax";
        private const string COMPRESSION_T6GROUP4_FAX = "T6/Group 4 Fax";
        private const string COMPRESSION_LZW = "LZW";
        private const string COMPRESSION_JPEG_OLD_STYLE = "JPEG (old-style)";
        private const string COMPRESSION_JPEG = "JPEG";
        private const string COMPRESSION_ADOBE_DEFLATE = "Adobe Deflate";
        private const string COMPRESSION_JBIGBW = "JBIG B&W";
        private const string COMPRESSION_JBIGCOLOR = "JBIG Color";
        private const string COMPRESSION_KODAK262 = "Kodak 262";
        private const string COMPRESSION_NEXT = "Next";
        private const string COMPRESSION_SONY_ARW = "Sony ARW Compressed";
        private const string COMPRESSION_PACKED_RAW = "Packed RAW";
        private const string COMPRESSION_SAMGSUNG_SRW = "Samsung SRW Compressed";
        private const string COMPRESSION_CCIRLEW = "CCIRLEW";
        private const string COMPRESSION_PACKBITS = "PackBits";
        private const string COMPRESSION_THUNDERSCAN = "Thunderscan";
        private const string COMPRESSION_KODAK_KDC = "Kodak KDC Compressed";
        private const string COMPRESSION_IT8CTPAD = "IT8CTPAD";
        private const string COMPRESSION_IT8LW = "IT8LW";
        private const string COMPRESSION_IT8MP = "IT8MP";
        private const string COMPRESSION_IT8BL = "IT8BL";
        private const string COMPRESSION_PIXAR_FILM = "PixarFilm";
        private const string COMPRESSION_PIXAR_LOG = "PixarLog";
        private const string COMPRESSION_DEFLATE = "Deflate";
        private const string COMPRESSION_DCS = "DCS";
        private const string COMPRESSION_JBIG = "JBIG";
        private const string COMPRESSION_SGILOG = "SGILog";
        private const string COMPRESSION_SGILOG24 = "SGILog24";
        private const string COMPRESSION_JPEG2000 = "JPEG 2000";
        private const string COMPRESSION_NIKON_NEF = "Nikon NEF Compressed";
        private const string COMPRESSION_JBIG2_TIFF_FX = "JBIG2 TIFF FX";
        private const string COMPRESSION_MDI_BINARY = "Microsoft Document Imaging (MDI) Binary Level Codec";
        private const string COMPRESSION_MDI_PROGRESSIVE = "Microsoft Document Imaging (MDI) Progressive Transform Codec";
        private const string COMPRESSION_MDI_VECTOR = "Microsoft Document Imaging (MDI) Vector";
        private const string COMPRESSION_LOSSY_JPEG = "Lossy JPEG";
        private const string COMPRESSION_KODAK_DCR = "Kodak DCR Compressed";
        private const string COMPRESSION_PENTAX_PEF = "Pentax PEF Compressed";

        // Focal plane resolution unit
        private const string FOCAL_PLANE_RES_INCHES = "inches";
        /// <summary>
        /// Short unit texts in lower case, unlike most labels here, for the focal plane resolution
        /// unit.
        /// </summary>
        private const string FOCAL_PLANE_RES_CM = "cm";
        private const string FOCAL_PLANE_RES_UM = "um";

        // Scene and capture
        private const string STANDARD = "Standard";
        /// <summary>
        /// Generic labels shared by scene and capture tags. STANDARD is the normal value, and the
        /// Low/High and Soft/Hard pairs give the two sides away from it.
        /// </summary>
        private const string LANDSCAPE = "Landscape";
        private const string PORTRAIT = "Portrait";
        private const string NIGHT_SCENE = "Night scene";
        private const string MACRO = "Macro";
        private const string CLOSE_VIEW = "Close view";
        private const string DISTANT_VIEW = "Distant view";
        private const string SOFT = "Soft";
        private const string HARD = "Hard";
        private const string LOW_SATURATION = "Low saturation";
        private const string HIGH_SATURATION = "High saturation";
        /// <summary>
        /// Gain control values 1 to 4 in order. For example, 3 reads Low gain down.
        /// </summary>
        private const string LOW_GAIN_UP = "Low gain up";
        private const string HIGH_GAIN_UP = "High gain up";
        private const string LOW_GAIN_DOWN = "Low gain down";
        private const string HIGH_GAIN_DOWN = "High gain down";
        /// <summary>
        /// White balance 0 and 1 in order, automatic first.
        /// </summary>
        private const string AUTO_WHITE_BALANCE = "Auto white balance";
        private const string MANUAL_WHITE_BALANCE = "Manual white balance";
        /// <summary>
        /// Custom rendered 0 and 1, normal process first.
        /// </summary>
        private const string NORMAL_PROCESS = "Normal process";
        private const string CUSTOM_PROCESS = "Custom process";
        /// <summary>
        /// The one scene type value defined for a camera image, kept as its own label.
        /// </summary>
        private const string SCENE_TYPE_DIRECTLY_PHOTOGRAPHED = "Directly photographed";

        // Exposure program and metering
        private const string NOT_DEFINED = "Not defined";
        /// <summary>
        /// From NOT_DEFINED through LANDSCAPE_MODE, the texts follow ExposureProgram values 0 to 8.
        /// For example, 3 reads Aperture priority and 7 reads the portrait mode label.
        /// </summary>
        private const string MANUAL = "Manual";
        private const string NORMAL_PROGRAM = "Normal program";
        private const string APERTURE_PRIORITY = "Aperture priority";
        private const string SHUTTER_PRIORITY = "Shutter priority";
        private const string CREATIVE_PROGRAM = "Creative program (biased toward depth of field)";
        private const string ACTION_PROGRAM = "Action program (biased toward fast shutter speed)";
        private const string PORTRAIT_MODE = "Portrait mode (for closeup photos with the background out of focus)";
        private const string LANDSCAPE_MODE = "Landscape mode (for landscape photos with the background in focus)";
        private const string BULB = "Bulb";
        /// <summary>
        /// AVERAGE through PARTIAL follow MeteringMode values 1 to 6. For example, 2 reads Center
        /// weighted average.
        /// </summary>
        private const string AVERAGE = "Average";
        private const string CENTER_WEIGHTED_AVERAGE = "Center weighted average";
        private const string SPOT = "Spot";
        private const string MULTISPOT = "Multi-spot";
        private const string PATTERN = "Pattern";
        private const string PARTIAL = "Partial";

        // YCbCr positioning, thresholding, sample format, predictor, planar configuration
        private const string CENTERED = "Centered";
        /// <summary>
        /// YCbCr positioning 1 and 2, centred first.
        /// </summary>
        private const string COSITED = "Co-sited";
        /// <summary>
        /// Thresholding values 1 to 3 in order.
        /// </summary>
        private const string THRESHOLDING_NO_DITHERING_HALFTONING = "No dithering or halftoning";
        private const string THRESHOLDING_ORDERED_DITHER_HALFTONE = "Ordered dither or halftone";
        private const string THRESHOLDING_RANDOMIZED_DITHER = "Randomized dither";
        /// <summary>
        /// SampleFormat values 1 to 6 in order. For example, 3 reads Float and 6 reads Complex
        /// float.
        /// </summary>
        private const string SAMPLE_FORMAT_UNSIGNED = "Unsigned";
        private const string SAMPLE_FORMAT_SIGNED = "Signed";
        private const string SAMPLE_FORMAT_FLOAT = "Float";
        private const string SAMPLE_FORMAT_UNDEFINED = "Undefined";
        private const string SAMPLE_FORMAT_COMPLEX_INT = "Complex int";
        private const string SAMPLE_FORMAT_COMPLEX_FLOAT = "Complex float";
        /// <summary>
        /// The predictor's horizontal differencing label, for value 2.
        /// </summary>
        private const string PREDICTOR_HORD_DIFF = "Horizontal differencing";
        /// <summary>
        /// Planar configuration 1 stores samples interleaved per pixel (chunky), and 2 stores each
        /// component in its own plane.
        /// </summary>
        private const string PLANAR_CHUNKY = "Chunky";
        private const string PLANAR_PLANAR = "Planar";

        // Flash
        private const string FLASH_FIRED = "Flash fired";
        /// <summary>
        /// Flash labels for combinations of the EXIF Flash bit field: bit 0 fired, bits 1 and 2
        /// return-light status, bits 3 and 4 mode, bit 5 no flash function, bit 6 red-eye
        /// reduction. For example, 0x19 sets bit 0 and mode 3, so it reads Flash fired, auto mode.
        /// </summary>
        private const string STROBE_RET_LIGHT_UNDETECTED = "Strobe return light not detected";
        private const string STROBE_RET_LIGHT_DETECTED = "Strobe return light detected";
        private const string FLASH_FIRED_COMPULSARY_FLASH_MODE = "Flash fired, compulsory flash mode";
        private const string FLASH_FIRED_COMP_FLASH_MODE_RET_LIGHT_UNDETECTED = "Flash fired, compulsory flash mode, return light not detected";
        private const string FLASH_FIRED_COMP_FLASH_MODE_RET_LIGHT_DETECTED = "Flash fired, compulsory flash mode, return light detected";
        /// <summary>
        /// Compulsory mode with bit 0 clear, for example 0x10, so the flash was set but did not
        /// fire.
        /// </summary>
        private const string FLASH_NOT_FIRED_COMP_FLASH_MODE = "Flash did not fire, compulsory flash mode";
        private const string FLASH_NOT_FIRED_AUTO_MODE = "Flash did not fire, auto mode";
        private const string FLASH_FIRED_AUTO_MODE = "Flash fired, auto mode";
        private const string FLASH_FIRED_AUTO_MODE_RET_LIGHT_UNDETECTED = "Flash fired, auto mode, return light not detected";
        private const string FLASH_FIRED_AUTO_MODE_RET_LIGHT_DETECTED = "Flash fired, auto mode, return light detected";
        /// <summary>
        /// Bit 5 set, so the other flash bits describe nothing.
        /// </summary>
        private const string NO_FLASH_FUNCTION = "No flash function";
        private const string FLASH_FIRED_RED_EYE_REDUCTION_MODE = "Flash fired, red-eye reduction mode";
        private const string FLASH_FIRED_RED_EYE_REDUCTION_MODE_RET_LIGHT_UNDETECTED = "Flash fired, red-eye reduction mode, return light not detected";
        private const string FLASH_FIRED_RED_EYE_REDUCTION_MODE_RET_LIGHT_DETECTED = "Flash fired, red-eye reduction mode, return light detected";
        /// <summary>
        /// Red-eye combinations add bit 6. For example, 0x49 is 0x01 fired plus 0x08 compulsory
        /// mode plus 0x40, giving this label.
        /// </summary>
        private const string FLASH_FIRED_COMP_FLASH_MODE_RED_EYE_REDUCTION_MODE = "Flash fired, compulsory flash mode, red-eye reduction mode";
        private const string FLASH_FIRED_COMP_FLASH_MODE_RED_EYE_REDUCTION_MODE_RET_LIGHT_UNDETECTED = "Flash fired, compulsory flash mode, red-eye reduction mode, return light not detected";
        private const string FLASH_FIRED_COMP_FLASH_MODE_RED_EYE_REDUCTION_MODE_RET_LIGHT_DETECTED = "Flash fired, compulsory flash mode, red-eye reduction mode, return light detected";
        private const string FLASH_FIRED_AUTO_MODE_RED_EYE_REDUCTION_MODE = "Flash fired, auto mode, red-eye reduction mode";
        private const string FLASH_FIRED_AUTO_MODE_RET_LIGHT_UNDETECTED_RED_EYE_REDUCTION_MODE = "Flash fired, auto mode, return light not detected, red-eye reduction mode";
        private const string FLASH_FIRED_AUTO_MODE_RET_LIGHT_DETECTED_RED_EYE_REDUCTION_MODE = "Flash fired, auto mode, return light detected, red-eye reduction mode";

        // TIFF options, subfile type, JPEG process, file source
        private const string T4OPTION_2DIMENSIONAL = "2-Dimensional encoding";
        /// <summary>
        /// T4 options bit 0 means two-dimensional coding and bit 2 means fill bits, so a value can
        /// call for both labels.
        /// </summary>
        private const string T4OPTION_FILL_BITS_ADDED = "Fill bits added";
        /// <summary>
        /// NewSubfileType is a bit set: 1 reduced resolution, 2 a page, 4 a mask. The labels from 0
        /// up follow values 0 to 7. For example, 5 is 4 plus 1, so it reads Transparency mask of
        /// reduced-resolution image.
        /// </summary>
        private const string NEW_SUBFILE_TYPE_FULL_RES = "Full-resolution image";
        private const string NEW_SUBFILE_TYPE_REDUCED_RES = "Reduced-resolution image";
        private const string NEW_SUBFILE_TYPE_SINGLE_PAGE_MULTIPAGE = "Single page of multi-page image";
        private const string NEW_SUBFILE_TYPE_SINGLE_PAGE_MULTI_PAGE_REDUCED_RES = "Single page of multi-page reduced-resolution image";
        private const string NEW_SUBFILE_TYPE_TRANSPARANCY_MASK = "Transparency mask";
        private const string NEW_SUBFILE_TYPE_TRANSPARANCY_MASK_REDUCED_RES = "Transparency mask of reduced-resolution image";
        private const string NEW_SUBFILE_TYPE_TRANSPARANCY_MASK_MULTI_PAGE = "Transparency mask of multi-page image";
        private const string NEW_SUBFILE_TYPE_TRANSPARANCY_MASK_REDUCED_RES_MULTI_PAGE = "Transparency mask of reduced-resolution multi-page image";
        private const string NEW_SUBFILE_TYPE_ALTERNATE_REDUCED_RES = "Alternate reduced-resolution image";
        private const string NEW_SUBFILE_TYPE_INVALID = "Invalid";
        /// <summary>
        /// JPEG process labels for the baseline and lossless codes.
        /// </summary>
        private const string JPEG_PROC_BASELINE = "Baseline";
        private const string JPEG_PROC_LOSSLESS = "Lossless";
        /// <summary>
        /// File source values 1 to 3 in order, with film scanner first and digital camera last.
        /// </summary>
        private const string FILE_SOURCE_FILM_SCANNER = "Film scanner";
        private const string FILE_SOURCE_REFLECTION_PRINT_SCANNER = "Reflection print scanner";
        private const string FILE_SOURCE_DIGITAL_CAMERA = "Digital camera";
    }
}
