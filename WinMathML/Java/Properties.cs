/*
 * Reads key=value lines from a stream into a string map and answers lookups by key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace WinMathML.Java
{

    /**
     Minimally representative facade for Java class Properties.
     */
    class Properties
    {
        public Properties()
        {
            data = new Dictionary<String,String>();
        }

        public void add(String key, String value)
        {
            // A repeated key keeps the value from its last line.
            data[key] = value;
        }

        public void load(StreamReader source)
        {
            while (!source.EndOfStream)
            {
                String line = source.ReadLine();
                // Blank lines are skipped without a warning.
                if (String.IsNullOrWhiteSpace(line)) continue;

                var m = Splitter.Match(line);
                if (!m.Success)
                {
                    Trace.TraceWarning("invalid property line : " + line);
                    continue;
                }

                this.add(m.Groups[1].Value, m.Groups[2].Value);
            }
        }

        public String getProperty(String key)
        {
            // An absent key returns an empty string, not null.
            return data.ContainsKey(key) ? data[key] : String.Empty;
        }

        public IEnumerable<String> keySet()
        {
            return data.Keys;
        }

        /// <summary>
        /// Both parts are greedy, so the split falls at the last '=': "a=b=c" gives key "a=b" and
        /// value "c"; neither part is trimmed.
        /// </summary>
        private static Regex Splitter = new Regex(@"(?<key>.*)=(?<value>.*)", RegexOptions.Compiled);
        private Dictionary<String, String> data;
    }
}
