namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// Types of an image's property items, with GDI+'s numbers.
    /// </summary>
    public enum PropertyTagType
    {
        Byte = 1,
        ASCII = 2,
        Int16 = 3,
        Int32 = 4,
        Rational = 5,
        Undefined = 7,
        SLONG = 9,
        SRational = 10
    }

    /// <summary>
    /// Ids of the image property items that ImageItem reads, with GDI+'s numbers.
    /// </summary>
    public enum PropertyTagId
    {
        GpsVer = 0x0000,
        ImageWidth = 0x0100,
        ImageHeight = 0x0101,
        Orientation = 0x0112,
        EquipMake = 0x010F,
        EquipModel = 0x0110,
        ExifExposureTime = 0x829A,
        GpsLatitude = 0x0002
    }
}
