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
    /// An image property item's id, as GDI+ numbers it; IsNumber tells an id with no name here.
    /// </summary>
    public enum PropertyTagId
    {
    }
}
