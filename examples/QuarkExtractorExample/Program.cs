using System;
using System.IO;
using QXPExtractor;

namespace QuarkExtractorExample
{
    /// <summary>
    /// Example: reads the Quark document named on the command line and prints its information as XML
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            string xmlPath = Path.GetTempFileName();
            int result = new QuarkFileExtract().FetchQXPInfo(args[0], xmlPath);
            if (result == 0)
            {
                Console.WriteLine(File.ReadAllText(xmlPath));
            }
            else
            {
                Console.Error.WriteLine("Can't read " + args[0]);
            }
            File.Delete(xmlPath);
            return result;
        }
    }
}
