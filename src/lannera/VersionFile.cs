/*
 * Reads a key=value text file and sets the product family and build tag from it, keeping the
 * defaults when a key or the whole file is missing. Load stores every pair in ParsedVersionFile,
 * then derives the family and the tag from those pairs.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace lannera
{
    public class VersionFile
    {
        public static SKU._ProductFamilyEnum _ProductFamily = SKU._ProductFamilyEnum.HELIX_PRODUCER;
        public static string ProductFamilyText = "Real";
        public static string BuildTag = "Unknown";

        private static Dictionary<string, string> ParsedVersionFile;

        public static void Load(string path)
        {
            string contents = "";
            // Any read error, a missing file included, is swallowed and leaves contents empty, so
            // no pairs are parsed.
            try
            {
                TextReader reader = new StreamReader(path);
                contents = reader.ReadToEnd();
            }
            catch(Exception)
            {
            }

            ParsedVersionFile = new Dictionary<string, string>();
            string[] lines = contents.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            for(int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // Splits at the first '=' only, so a value may contain '='; when a key repeats,
                // the later line wins.
                int index = line.IndexOf("=");
                if(index != -1)
                {
                    string lhs = line.Substring(0, index).Trim();
                    string rhs = line.Substring(index + 1).Trim();
                    ParsedVersionFile[lhs] = rhs;
                }
            }

            if(ParsedVersionFile.ContainsKey("ProductFamily"))
            {
                ProductFamilyText = ParsedVersionFile["ProductFamily"];
            }

            // Case-insensitive substring match, checked in order; text that matches neither, the
            // default text included, selects the third family.
            if (ProductFamilyText.ToLowerInvariant().Contains("RealProducer".ToLowerInvariant()))
            {
                SKU._ProductFamily = SKU._ProductFamilyEnum.REAL_PRODUCER;
            }
            else if (ProductFamilyText.ToLowerInvariant().Contains("HelixProducer".ToLowerInvariant()))
            {
                SKU._ProductFamily = SKU._ProductFamilyEnum.HELIX_PRODUCER;
            }
            else
            {
                SKU._ProductFamily = SKU._ProductFamilyEnum.HELIX_MOBILE_PRODUCER;
            }            

            if(ParsedVersionFile.ContainsKey("BuildTag"))
            {
                BuildTag = ParsedVersionFile["BuildTag"];
            }

            // Keeps the text after the first hyphen, e.g. "x-12-b" becomes "12-b".
            if (BuildTag.Contains("-"))
            {
                BuildTag = BuildTag.Substring(BuildTag.IndexOf("-") + 1);
            }
        }
    }
}
