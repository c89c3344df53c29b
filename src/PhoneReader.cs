using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ComPort
{
    public class PhoneReader
    {
        public static string ERROR_FILE = "ERROR.csv";

        /// <summary>
        /// Plus signs are removed anywhere in a line, then exactly 11 digits are required.
        /// "+12345678901" becomes "12345678901" and is stored with one leading plus.
        /// </summary>
        public static PhoneResult getPhoneNumbers(string fileName) {
            int errorCount = 0;
            List<string> phones = new List<string>();

            if (!File.Exists(fileName))
                throw new Exception("Файл не найден!");

            string line = "";
            // The error file is relative to the current directory and is overwritten on each call.
            // Rejected lines are written without their plus signs, and empty lines count as
            // errors. Both files are closed even when opening or reading one of them fails.
            using (StreamReader reader = new StreamReader(fileName))
            using (StreamWriter writer = new StreamWriter(ERROR_FILE)) {
                while ((line = reader.ReadLine()) != null) {
                    line = line.Replace("+", "");

                    //Если в номере не 11 знаков или в номере есть НЕциферное значение...
                    if (line.Length != 11 || !isNumber(line)) {
                        errorCount++;
                        writer.WriteLine(line);
                        writer.Flush();
                    } else {
                        phones.Add("+" + line);
                    }
                }
            }

            return new PhoneResult(phones, errorCount);
        }

        private static bool isNumber(string value) {
            string digits = "0123456789";

            foreach (char c in value.ToCharArray())
            {
                if ( !digits.Contains( c + "" ) )
                {
                    return false;
                }
            }

            return true;

        }
    }
}
