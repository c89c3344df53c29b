/*
 * Holds the numbers that passed the check and the count of rejected lines. getPhones returns a
 * fresh copy on every call.
 */
using System.Collections.Generic;

namespace ComPort
{
    public class PhoneResult
    {
        private List<string> phones;
        private int errorCount;

        public PhoneResult(List<string> phones, int errorCount) {
            this.phones = phones;
            this.errorCount = errorCount;
        }

        public List<string> getPhones() { return new List<string>(phones); }
        public int getValidCount() { return phones.Count; }
        public int getErrorCount() { return errorCount; }
    }
}
