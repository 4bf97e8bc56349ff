using System;
using MFORMATSLib;

namespace ReaderExample
{
    /// <summary>
    /// A caller's part: opens the file given as argument, reads its name and info back, sets the
    /// position and one property, and closes it.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            MReaderDSClass reader = new MReaderDSClass();
            reader.ReaderNameSet(args[0], "");

            string name;
            reader.ReaderNameGet(out name);
            Console.WriteLine("Name: " + name);

            M_AV_PROPS props;
            double duration;
            reader.ReaderInfoGet(out props, out duration);
            Console.WriteLine("Size: {0}x{1}, duration: {2}", props.vidProps.nWidth, props.vidProps.nHeight, duration);

            double pos;
            reader.ReaderControlPosSet(1.5);
            reader.ReaderControlPosGet(out pos);
            Console.WriteLine("Position: " + pos);

            string value;
            reader.PropsSet("loop", "true");
            reader.PropsGet("loop", out value);
            Console.WriteLine("Property loop: " + value);

            reader.ReaderClose();
        }
    }
}
