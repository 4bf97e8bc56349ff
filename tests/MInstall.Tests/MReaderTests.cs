/*
 * Drives MReaderDSClass directly through its reader and property interfaces and checks what the
 * native component returns. The file name is read back until ReaderClose, and properties can be
 * counted, read by index and removed.
 */
using System;
using MFORMATSLib;
using Xunit;

namespace MInstall.Tests
{
    /// <summary>
    /// MReaderDSClass on the stand-in of the native component (stubs/ole32, on LD_LIBRARY_PATH).
    /// </summary>
    public class MReaderTests
    {
        [Fact]
        public void TheNameSetIsReadBackUntilClose()
        {
            MReaderDSClass reader = new MReaderDSClass();
            string name;
            M_AV_PROPS props;
            double duration;

            reader.ReaderNameSet("clip.mp4", "");
            reader.ReaderNameGet(out name);
            Assert.Equal("clip.mp4", name);
            reader.ReaderInfoGet(out props, out duration);
            Assert.Equal(0, props.vidProps.nWidth);

            reader.ReaderClose();
            reader.ReaderNameGet(out name);
            Assert.Null(name);
        }

        [Fact]
        public void PropertiesAreCountedReadByIndexAndRemoved()
        {
            MReaderDSClass reader = new MReaderDSClass();
            string name, value;
            int count, isNode;

            reader.PropsSet("loop", "true");
            reader.PropsSet("rate", "2");
            reader.PropsGetCount("", out count);
            Assert.Equal(2, count);
            // Entries are indexed from zero in insertion order, so index 1 is rate.
            reader.PropsGetByIndex("", 1, out name, out value, out isNode);
            Assert.Equal("rate", name);
            Assert.Equal("2", value);

            reader.PropsRemove("loop");
            reader.PropsGetCount("", out count);
            Assert.Equal(1, count);
            // Reading a removed name fails; the native error surfaces through COM interop as
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => reader.PropsGet("loop", out value));
        }
    }
}
