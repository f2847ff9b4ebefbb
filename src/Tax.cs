/*
 * Holds a tax's name, percentage and optional type, set only in the constructor and exposed
 * through read-only properties.
 */
using System;

namespace Szamlazo
{
    public struct Tax : IEquatable<Tax>
    {
        private string name;
        private double percentage;
        private string type;

        public Tax(string name, double percentage, string type = "")
        {
            this.name = name;
            this.percentage = percentage;
            this.type = type;
        }

        public string Name
        {
            get { return name; }
        }

        public double Percentage
        {
            get { return percentage; }
        }

        public string Type
        {
            get { return type; }
        }

        public bool Equals(Tax other)
        {
            // Compares name and exact double percentage but ignores type, so taxes differing only
            // in type are equal.
            return name == other.Name && percentage == other.Percentage;
        }
    }
}
