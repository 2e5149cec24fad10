using System;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.NSFWriter
{
    /// <summary>
    /// The factory that WriterManager.GetWriter finds by name: starts the Notes session, then
    /// creates the writer. Null when either fails; the error is logged.
    /// </summary>
    public class NSFWriterFactory : IWriterFactory
    {
        public override IWriter CreateInstance(CreateWriterParams p_objParams)
        {
            try
            {
                LN8_5Writer.loadDominoAssembly();
                return new LN8_5Writer(p_objParams);
            }
            catch (Exception e)
            {
                LN8_5Writer.m_objLogFile.LogError("NSFWriterFactory", "CreateInstance", e);
                return null;
            }
        }
    }
}
