/*
 * Stores an ImageItem's tag values as private fields, each exposed through a public property with
 * an internal setter. Code outside this assembly can read the values but not assign them. Tag
 * values are kept as text, exactly as assigned, with no parsing or checking. Until assigned, every
 * string reads as null and the four int sizes read as 0. Properties are listed in ordinal,
 * case-sensitive name order.
 */
using System;

namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// The tag fields of ImageItem and the properties that Clone and the Set...PropertyValue methods
    /// use, in the form of those in ImageItem.cs.
    /// </summary>
    public partial class ImageItem : GenericDocumentItem
    {
        #region Fields
        /// <summary>
        /// String fields start as null, so callers must allow for null on any tag that was never
        /// set.
        /// </summary>
        private string m_FocalPlaneYResolution;
        private string m_ISOSpeedRatings;
        private string m_FocalPlaneXResolution;
        private string m_FocalPlaneResolutionUnit;
        /// <summary>
        /// Holds date text, not a System.DateTime. Because the class has a string property named
        /// DateTime, the bare name DateTime inside this class refers to that property, so the type
        /// must be written System.DateTime here.
        /// </summary>
        private string m_DateTime;
        private string m_Compression;
        private string m_ExposureProgram;
        private string m_FileSource;
        /// <summary>
        /// Exposed through the property FlashStatus, not a property named Flash.
        /// </summary>
        private string m_Flash;
        private string m_Artist;
        private string m_BitsPerSample;
        private string m_Copyright;
        private string m_CameraMake;
        private string m_CameraModel;
        private string m_Aperture;
        private string m_Brightness;
        private string m_ColorSpace;
        private string m_CompressedBitsPerPixel;
        private string m_ComponentConfiguration;
        private string m_DateTimeDigitized;
        private string m_SubSecTimeDigitized;
        private string m_DateTimeOriginal;
        private string m_SubSecTimeOriginal;
        private string m_SubSecTime;
        private string m_ExposureBiasValue;
        private string m_ExposureTime;
        private string m_FlashEnergy;
        private string m_FocalLength;
        private string m_FlashpixVersion;
        private string m_LightSource;
        private string m_MakerNote;
        private string m_MaxApertureValue;
        private string m_MeteringMode;
        private string m_RelatedSoundFile;
        private string m_SceneType;
        private string m_SensingMethod;
        private string m_ShutterSpeedValue;
        private string m_SpectralSensitivity;
        private string m_SubjectDistance;
        private string m_SubjectLocation;
        private string m_UserComment;
        private string m_ExifVersion;
        private string m_ExtraSamples;
        private string m_FillOrder;
        private string m_GPSAltitude;
        private string m_GPSAltitudeRef;
        private string m_GPSDestBearing;
        private string m_GPSDestBearingRef;
        private string m_GPSDestDistance;
        private string m_GPSDestDistanceRef;
        private string m_GPSDestLatitude;
        private string m_GPSDestLatitudeRef;
        private string m_GPSDestLongitude;
        private string m_GPSDestLongitudeRef;
        private string m_GPSDOP;
        private string m_GPSMeasureMode;
        private string m_GPSStatus;
        private string m_GPSTimeStamp;
        private string m_GPSImgDirection;
        private string m_GPSImgDirectionRef;
        /// <summary>
        /// Spelled "Gps" with lowercase letters, unlike m_GPSLatitudeRef. A lookup by exact member
        /// name must use this casing.
        /// </summary>
        private string m_GpsLatitude;
        private string m_GPSLatitudeRef;
        private string m_GPSLongitude;
        /// <summary>
        /// Lowercase "Gps" here too, while its pair m_GPSLongitude uses "GPS".
        /// </summary>
        private string m_GpsLongitudeRef;
        private string m_GPSMapDatum;
        private string m_GPSSpeed;
        private string m_GPSSpeedRef;
        private string m_GPSTrack;
        private string m_GPSTrackRef;
        private string m_GPSVersion;
        private string m_GrayResponseUnit;
        private string m_GPSDifferential;
        private string m_GPSDateStamp;
        private string m_HalftoneHints;
        private string m_HostComputer;
        private string m_ImageDescription;
        private string m_InkNames;
        /// <summary>
        /// Exposed as Inkset, with a lowercase "s".
        /// </summary>
        private string m_InkSet;
        private string m_JPEGProc;
        private string m_JPEGRestartInterval;
        private string m_NewSubfileType;
        private string m_NumberOfInks;
        private string m_Orientation;
        private string m_PhotometricInterp;
        private string m_PlanarConfig;
        private string m_Predictor;
        private string m_ResolutionUnit;
        private string m_RowsPerStrip;
        private string m_SampleFormat;
        private string m_SamplesPerPixel;
        private string m_SMaxSampleValue;
        private string m_SMinSampleValue;
        private string m_SoftwareUsed;
        private string m_StripBytesCount;
        private string m_StripOffsets;
        private string m_SceneCaptureType;
        private string m_Sharpness;
        private string m_T4Option;
        private string m_T6Option;
        private string m_TargetPrinter;
        private string m_ThreshHolding;
        private string m_TileByteCounts;
        private string m_TileLength;
        private string m_TileOffset;
        private string m_TileWidth;
        private string m_TransferRange;
        private string m_YCbCrPositioning;
        /// <summary>
        /// This is the field that ComponentsConfiguration reads and writes.
        /// </summary>
        private string m_ComponentsConfiguration;
        private string m_CustomRendered;
        private string m_WhiteBalance;
        private string m_GainControl;
        private string m_Contrast;
        private string m_Saturation;
        private string m_FNumber;
        private string m_Interop;
        private string m_IFD;
        private string m_PixelXDimension;
        private string m_ExposureIndex;
        private string m_PixelYDimension;
        private string m_GpsIFD;
        /// <summary>
        /// For the int fields, 0 means both "never set" and a real zero; the two cannot be told
        /// apart.
        /// </summary>
        private int m_CellHeight;
        private int m_CellWidth;
        private int m_ImageHeight;
        private int m_ImageWidth;
        #endregion

        #region Properties
        /// <summary>
        /// Every property below follows this pattern: the getter returns its backing field, and
        /// only code in this assembly can assign it. A new property goes in ordinal name order; for
        /// example, FNumber sits before FileSource because uppercase 'N' sorts before lowercase
        /// 'i'.
        /// </summary>
        public string Aperture
        {
            get { return m_Aperture; }
            internal set { m_Aperture = value; }
        }

        public string Artist
        {
            get { return m_Artist; }
            internal set { m_Artist = value; }
        }

        public string BitsPerSample
        {
            get { return m_BitsPerSample; }
            internal set { m_BitsPerSample = value; }
        }

        public string Brightness
        {
            get { return m_Brightness; }
            internal set { m_Brightness = value; }
        }

        public string CameraMake
        {
            get { return m_CameraMake; }
            internal set { m_CameraMake = value; }
        }

        public string CameraModel
        {
            get { return m_CameraModel; }
            internal set { m_CameraModel = value; }
        }

        /// <summary>
        /// Reads 0 until assigned.
        /// </summary>
        public int CellHeight
        {
            get { return m_CellHeight; }
            internal set { m_CellHeight = value; }
        }

        public int CellWidth
        {
            get { return m_CellWidth; }
            internal set { m_CellWidth = value; }
        }

        public string ColorSpace
        {
            get { return m_ColorSpace; }
            internal set { m_ColorSpace = value; }
        }

        /// <summary>
        /// Backed by m_ComponentsConfiguration, so it reads and writes only that field.
        /// </summary>
        public string ComponentsConfiguration
        {
            get { return m_ComponentsConfiguration; }
            internal set { m_ComponentsConfiguration = value; }
        }

        public string CompressedBitsPerPixel
        {
            get { return m_CompressedBitsPerPixel; }
            internal set { m_CompressedBitsPerPixel = value; }
        }

        public string Compression
        {
            get { return m_Compression; }
            internal set { m_Compression = value; }
        }

        public string Contrast
        {
            get { return m_Contrast; }
            internal set { m_Contrast = value; }
        }

        public string Copyright
        {
            get { return m_Copyright; }
            internal set { m_Copyright = value; }
        }

        public string CustomRendered
        {
            get { return m_CustomRendered; }
            internal set { m_CustomRendered = value; }
        }

        /// <summary>
        /// Returns the stored date text. Inside this class, the name DateTime refers to this
        /// property rather than to the System.DateTime type.
        /// </summary>
        public string DateTime
        {
            get { return m_DateTime; }
            internal set { m_DateTime = value; }
        }

        public string DateTimeDigitized
        {
            get { return m_DateTimeDigitized; }
            internal set { m_DateTimeDigitized = value; }
        }

        /// <summary>
        /// A separate text value from DateTime and DateTimeDigitized; nothing here keeps the three
        /// in step.
        /// </summary>
        public string DateTimeOriginal
        {
            get { return m_DateTimeOriginal; }
            internal set { m_DateTimeOriginal = value; }
        }

        public string ExifVersion
        {
            get { return m_ExifVersion; }
            internal set { m_ExifVersion = value; }
        }

        public string ExposureBiasValue
        {
            get { return m_ExposureBiasValue; }
            internal set { m_ExposureBiasValue = value; }
        }

        public string ExposureIndex
        {
            get { return m_ExposureIndex; }
            internal set { m_ExposureIndex = value; }
        }

        public string ExposureProgram
        {
            get { return m_ExposureProgram; }
            internal set { m_ExposureProgram = value; }
        }

        public string ExposureTime
        {
            get { return m_ExposureTime; }
            internal set { m_ExposureTime = value; }
        }

        public string ExtraSamples
        {
            get { return m_ExtraSamples; }
            internal set { m_ExtraSamples = value; }
        }

        /// <summary>
        /// Stored separately from Aperture; setting one leaves the other unchanged.
        /// </summary>
        public string FNumber
        {
            get { return m_FNumber; }
            internal set { m_FNumber = value; }
        }

        public string FileSource
        {
            get { return m_FileSource; }
            internal set { m_FileSource = value; }
        }

        public string FillOrder
        {
            get { return m_FillOrder; }
            internal set { m_FillOrder = value; }
        }

        public string FlashEnergy
        {
            get { return m_FlashEnergy; }
            internal set { m_FlashEnergy = value; }
        }

        /// <summary>
        /// The only accessor of m_Flash.
        /// </summary>
        public string FlashStatus
        {
            get { return m_Flash; }
            internal set { m_Flash = value; }
        }

        public string FlashpixVersion
        {
            get { return m_FlashpixVersion; }
            internal set { m_FlashpixVersion = value; }
        }

        public string FocalLength
        {
            get { return m_FocalLength; }
            internal set { m_FocalLength = value; }
        }

        public string FocalPlaneResolutionUnit
        {
            get { return m_FocalPlaneResolutionUnit; }
            internal set { m_FocalPlaneResolutionUnit = value; }
        }

        public string FocalPlaneXResolution
        {
            get { return m_FocalPlaneXResolution; }
            internal set { m_FocalPlaneXResolution = value; }
        }

        public string FocalPlaneYResolution
        {
            get { return m_FocalPlaneYResolution; }
            internal set { m_FocalPlaneYResolution = value; }
        }

        public string GPSAltitude
        {
            get { return m_GPSAltitude; }
            internal set { m_GPSAltitude = value; }
        }

        public string GPSAltitudeRef
        {
            get { return m_GPSAltitudeRef; }
            internal set { m_GPSAltitudeRef = value; }
        }

        public string GPSDOP
        {
            get { return m_GPSDOP; }
            internal set { m_GPSDOP = value; }
        }

        public string GPSDateStamp
        {
            get { return m_GPSDateStamp; }
            internal set { m_GPSDateStamp = value; }
        }

        public string GPSDestBearing
        {
            get { return m_GPSDestBearing; }
            internal set { m_GPSDestBearing = value; }
        }

        public string GPSDestBearingRef
        {
            get { return m_GPSDestBearingRef; }
            internal set { m_GPSDestBearingRef = value; }
        }

        public string GPSDestDistance
        {
            get { return m_GPSDestDistance; }
            internal set { m_GPSDestDistance = value; }
        }

        public string GPSDestDistanceRef
        {
            get { return m_GPSDestDistanceRef; }
            internal set { m_GPSDestDistanceRef = value; }
        }

        public string GPSDestLatitude
        {
            get { return m_GPSDestLatitude; }
            internal set { m_GPSDestLatitude = value; }
        }

        public string GPSDestLatitudeRef
        {
            get { return m_GPSDestLatitudeRef; }
            internal set { m_GPSDestLatitudeRef = value; }
        }

        public string GPSDestLongitude
        {
            get { return m_GPSDestLongitude; }
            internal set { m_GPSDestLongitude = value; }
        }

        public string GPSDestLongitudeRef
        {
            get { return m_GPSDestLongitudeRef; }
            internal set { m_GPSDestLongitudeRef = value; }
        }

        public string GPSDifferential
        {
            get { return m_GPSDifferential; }
            internal set { m_GPSDifferential = value; }
        }

        public string GPSImgDirection
        {
            get { return m_GPSImgDirection; }
            internal set { m_GPSImgDirection = value; }
        }

        public string GPSImgDirectionRef
        {
            get { return m_GPSImgDirectionRef; }
            internal set { m_GPSImgDirectionRef = value; }
        }

        /// <summary>
        /// Uses uppercase "GPS", while its latitude value is the property GpsLatitude.
        /// </summary>
        public string GPSLatitudeRef
        {
            get { return m_GPSLatitudeRef; }
            internal set { m_GPSLatitudeRef = value; }
        }

        /// <summary>
        /// Uppercase "GPS", while its reference is the property GpsLongitudeRef.
        /// </summary>
        public string GPSLongitude
        {
            get { return m_GPSLongitude; }
            internal set { m_GPSLongitude = value; }
        }

        public string GPSMapDatum
        {
            get { return m_GPSMapDatum; }
            internal set { m_GPSMapDatum = value; }
        }

        public string GPSMeasureMode
        {
            get { return m_GPSMeasureMode; }
            internal set { m_GPSMeasureMode = value; }
        }

        public string GPSSpeed
        {
            get { return m_GPSSpeed; }
            internal set { m_GPSSpeed = value; }
        }

        public string GPSSpeedRef
        {
            get { return m_GPSSpeedRef; }
            internal set { m_GPSSpeedRef = value; }
        }

        public string GPSStatus
        {
            get { return m_GPSStatus; }
            internal set { m_GPSStatus = value; }
        }

        public string GPSTimeStamp
        {
            get { return m_GPSTimeStamp; }
            internal set { m_GPSTimeStamp = value; }
        }

        public string GPSTrack
        {
            get { return m_GPSTrack; }
            internal set { m_GPSTrack = value; }
        }

        public string GPSTrackRef
        {
            get { return m_GPSTrackRef; }
            internal set { m_GPSTrackRef = value; }
        }

        /// <summary>
        /// GPSVersion sorts before GainControl because ordinal order puts uppercase 'P' before
        /// lowercase 'a'.
        /// </summary>
        public string GPSVersion
        {
            get { return m_GPSVersion; }
            internal set { m_GPSVersion = value; }
        }

        public string GainControl
        {
            get { return m_GainControl; }
            internal set { m_GainControl = value; }
        }

        /// <summary>
        /// GpsIFD comes after GainControl in ordinal order, because 's' follows 'a'.
        /// </summary>
        public string GpsIFD
        {
            get { return m_GpsIFD; }
            internal set { m_GpsIFD = value; }
        }

        /// <summary>
        /// Lowercase "Gps", unlike GPSLatitudeRef. Reflection or binding by name must use this
        /// exact casing.
        /// </summary>
        public string GpsLatitude
        {
            get { return m_GpsLatitude; }
            internal set { m_GpsLatitude = value; }
        }

        /// <summary>
        /// Lowercase "Gps", unlike GPSLongitude.
        /// </summary>
        public string GpsLongitudeRef
        {
            get { return m_GpsLongitudeRef; }
            internal set { m_GpsLongitudeRef = value; }
        }

        public string GrayResponseUnit
        {
            get { return m_GrayResponseUnit; }
            internal set { m_GrayResponseUnit = value; }
        }

        public string HalftoneHints
        {
            get { return m_HalftoneHints; }
            internal set { m_HalftoneHints = value; }
        }

        public string HostComputer
        {
            get { return m_HostComputer; }
            internal set { m_HostComputer = value; }
        }

        public string IFD
        {
            get { return m_IFD; }
            internal set { m_IFD = value; }
        }

        /// <summary>
        /// ISOSpeedRatings sorts before ImageDescription because uppercase 'S' precedes lowercase
        /// 'm'.
        /// </summary>
        public string ISOSpeedRatings
        {
            get { return m_ISOSpeedRatings; }
            internal set { m_ISOSpeedRatings = value; }
        }

        public string ImageDescription
        {
            get { return m_ImageDescription; }
            internal set { m_ImageDescription = value; }
        }

        /// <summary>
        /// An int, stored separately from the text PixelYDimension; nothing here keeps the two in
        /// step.
        /// </summary>
        public int ImageHeight
        {
            get { return m_ImageHeight; }
            internal set { m_ImageHeight = value; }
        }

        /// <summary>
        /// An int, separate from the text PixelXDimension.
        /// </summary>
        public int ImageWidth
        {
            get { return m_ImageWidth; }
            internal set { m_ImageWidth = value; }
        }

        public string InkNames
        {
            get { return m_InkNames; }
            internal set { m_InkNames = value; }
        }

        /// <summary>
        /// Lowercase "s" in the property name, while the backing field is m_InkSet.
        /// </summary>
        public string Inkset
        {
            get { return m_InkSet; }
            internal set { m_InkSet = value; }
        }

        public string Interop
        {
            get { return m_Interop; }
            internal set { m_Interop = value; }
        }

        public string JPEGProc
        {
            get { return m_JPEGProc; }
            internal set { m_JPEGProc = value; }
        }

        public string JPEGRestartInterval
        {
            get { return m_JPEGRestartInterval; }
            internal set { m_JPEGRestartInterval = value; }
        }

        public string LightSource
        {
            get { return m_LightSource; }
            internal set { m_LightSource = value; }
        }

        public string MakerNote
        {
            get { return m_MakerNote; }
            internal set { m_MakerNote = value; }
        }

        public string MaxApertureValue
        {
            get { return m_MaxApertureValue; }
            internal set { m_MaxApertureValue = value; }
        }

        public string MeteringMode
        {
            get { return m_MeteringMode; }
            internal set { m_MeteringMode = value; }
        }

        public string NewSubfileType
        {
            get { return m_NewSubfileType; }
            internal set { m_NewSubfileType = value; }
        }

        public string NumberOfInks
        {
            get { return m_NumberOfInks; }
            internal set { m_NumberOfInks = value; }
        }

        public string Orientation
        {
            get { return m_Orientation; }
            internal set { m_Orientation = value; }
        }

        public string PhotometricInterp
        {
            get { return m_PhotometricInterp; }
            internal set { m_PhotometricInterp = value; }
        }

        /// <summary>
        /// Kept as text, separate from the int ImageWidth. A numeric width must be taken from
        /// ImageWidth or parsed from this text.
        /// </summary>
        public string PixelXDimension
        {
            get { return m_PixelXDimension; }
            internal set { m_PixelXDimension = value; }
        }

        public string PixelYDimension
        {
            get { return m_PixelYDimension; }
            internal set { m_PixelYDimension = value; }
        }

        public string PlanarConfig
        {
            get { return m_PlanarConfig; }
            internal set { m_PlanarConfig = value; }
        }

        public string RelatedSoundFile
        {
            get { return m_RelatedSoundFile; }
            internal set { m_RelatedSoundFile = value; }
        }

        public string Saturation
        {
            get { return m_Saturation; }
            internal set { m_Saturation = value; }
        }

        public string SceneType
        {
            get { return m_SceneType; }
            internal set { m_SceneType = value; }
        }

        public string SensingMethod
        {
            get { return m_SensingMethod; }
            internal set { m_SensingMethod = value; }
        }

        public string ShutterSpeedValue
        {
            get { return m_ShutterSpeedValue; }
            internal set { m_ShutterSpeedValue = value; }
        }

        public string SpectralSensitivity
        {
            get { return m_SpectralSensitivity; }
            internal set { m_SpectralSensitivity = value; }
        }

        /// <summary>
        /// Stored apart from DateTime. Any combining of a date with its sub-second text is left to
        /// the reader of these values.
        /// </summary>
        public string SubSecTime
        {
            get { return m_SubSecTime; }
            internal set { m_SubSecTime = value; }
        }

        public string SubSecTimeDigitized
        {
            get { return m_SubSecTimeDigitized; }
            internal set { m_SubSecTimeDigitized = value; }
        }

        public string SubSecTimeOriginal
        {
            get { return m_SubSecTimeOriginal; }
            internal set { m_SubSecTimeOriginal = value; }
        }

        public string SubjectDistance
        {
            get { return m_SubjectDistance; }
            internal set { m_SubjectDistance = value; }
        }

        public string SubjectLocation
        {
            get { return m_SubjectLocation; }
            internal set { m_SubjectLocation = value; }
        }

        public string UserComment
        {
            get { return m_UserComment; }
            internal set { m_UserComment = value; }
        }

        /// <summary>
        /// Last property in ordinal order.
        /// </summary>
        public string WhiteBalance
        {
            get { return m_WhiteBalance; }
            internal set { m_WhiteBalance = value; }
        }
        #endregion
    }
}
