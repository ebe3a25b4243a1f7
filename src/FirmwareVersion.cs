using System;
using System.Linq;
using System.Globalization;

namespace IXVEVO
{
    /// <summary>
    /// Basic firmware version 
    /// </summary>
    public class FirmwareVersion : ICloneable, IComparable, IComparable<FirmwareVersion>, IEquatable<FirmwareVersion>
    {
        /// <summary>
        /// -1 marks a field that was not supplied. The constructors and the parser accept only
        /// non-negative values, so from them -1 always means absent. ToString, Equals and CompareTo
        /// all depend on this marker.
        /// </summary>
        private int _Build = -1;
        private int _Revision = -1;
        private int _Optional = -1;

        private int _Major;
        public int Major
        {
            get { return _Major; }
        }

        /// <summary>
        /// Minor version of firmware
        /// </summary>
        private int _Minor;
        public int Minor
        {
            get { return _Minor; }
        }

        /// <summary>
        /// Build version of firmware
        /// </summary>
        public int Build
        {
            get { return _Build; }
        }

        public int Revision
        {
            get { return _Revision; }
        }

        public int Optional
        {
            get { return _Optional; }
            // Unlike the constructors, this accepts any value. Changing it changes the results of
            // Equals, CompareTo, GetHashCode and ToString for this instance.
            set { _Optional = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareVersion"/> class using the specified major, minor, build, revision, and optional field.
        /// </summary>
        /// <param name="major">The major version number. This is sometimes referred to as the HardwareVersion for FWs that have one.</param>
        /// <param name="minor">The minor version number.</param>
        /// <param name="build">The build number.</param>
        /// <param name="revision">The revision number.</param>
        /// <param name="optional">An unstructured field.</param>
        public FirmwareVersion(int major, int minor, int build, int revision, int optional)
        {
            if (major < 0)
                throw new ArgumentOutOfRangeException("major");
            if (minor < 0)
                throw new ArgumentOutOfRangeException("minor");
            if (build < 0)
                throw new ArgumentOutOfRangeException("build");
            if (revision < 0)
                throw new ArgumentOutOfRangeException("revision");
            if (optional < 0)
                throw new ArgumentOutOfRangeException("optional");

            _Major = major;
            _Minor = minor;
            _Build = build;
            _Revision = revision;
            _Optional = optional;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareVersion"/> class using the specified major, minor, build, and revision.
        /// </summary>
        /// <param name="major">The major version number.</param>
        /// <param name="minor">The minor version number.</param>
        /// <param name="build">The build number.</param>
        /// <param name="revision">The revision number.</param>
        public FirmwareVersion(int major, int minor, int build, int revision)
        {
            if (major < 0)
                throw new ArgumentOutOfRangeException("major");
            if (minor < 0)
                throw new ArgumentOutOfRangeException("minor");
            if (build < 0)
                throw new ArgumentOutOfRangeException("build");
            if (revision < 0)
                throw new ArgumentOutOfRangeException("revision");

            _Major = major;
            _Minor = minor;
            _Build = build;
            _Revision = revision;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareVersion"/> class using the specified major, minor, and build.
        /// </summary>
        /// <param name="major">The major version number.</param>
        /// <param name="minor">The minor version number.</param>
        /// <param name="build">The build number.</param>
        public FirmwareVersion(int major, int minor, int build)
        {
            if (major < 0)
                throw new ArgumentOutOfRangeException("major");
            if (minor < 0)
                throw new ArgumentOutOfRangeException("minor");
            if (build < 0)
                throw new ArgumentOutOfRangeException("build");

            _Major = major;
            _Minor = minor;
            _Build = build;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareVersion"/> class using the specified major and minor values.
        /// </summary>
        /// <param name="major">The major version number.</param>
        /// <param name="minor">The minor version number.</param>
        public FirmwareVersion(int major, int minor)
        {
            if (major < 0)
                throw new ArgumentOutOfRangeException("major");
            if (minor < 0)
                throw new ArgumentOutOfRangeException("minor");

            _Major = major;
            _Minor = minor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareVersion"/> class using the specified version.
        /// </summary>
        /// <param name="version">A version string of the form 0.0.0.0.0.</param>
        public FirmwareVersion(string version)
        {
            // Parse returns null for a malformed string, so reading v.Major then throws
            // NullReferenceException. A null string throws ArgumentNullException from Parse.
            FirmwareVersion v = Parse(version);
            _Major = v.Major;
            _Minor = v.Minor;
            _Build = v.Build;
            _Revision = v.Revision;
            _Optional = v.Optional;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareVersion"/> class.
        /// </summary>
        public FirmwareVersion()
        {
            // Build, Revision and Optional stay at -1, so a default instance prints as "0.0".
            _Major = 0;
            _Minor = 0;
        }

        /// <summary>
        /// Creates a new FirmwareVersion object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Private fields are copied directly so absent (-1) fields stay absent, which no
            // constructor with fewer arguments could reproduce.
            FirmwareVersion v = new FirmwareVersion();
            v._Major = _Major;
            v._Minor = _Minor;
            v._Build = _Build;
            v._Revision = _Revision;
            v._Optional = _Optional;
            return v;
        }

        /// <summary>
        /// All instances of FirmwareVersion are ordered, is this one greater than, less than, or equal to the given object?
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        public int CompareTo(object obj)
        {
            // A null argument sorts before every instance. Fields are compared from Major down to
            // Optional. Because absent fields hold -1, a shorter version sorts before a longer one
            // with the same prefix: "1.2" < "1.2.0" since -1 < 0.
            if (obj == null)
                return 1;
            FirmwareVersion v = obj as FirmwareVersion;

            // Any object that is not a FirmwareVersion throws instead of comparing.
            if (v == null)
                throw new ArgumentException("obj");
            if (_Major != v._Major)
            {
                if (_Major > v._Major)
                    return 1;
                return -1;
            }
            if (_Minor != v._Minor)
            {
                if (_Minor > v._Minor)
                    return 1;
                return -1;
            }            
            if (_Build != v._Build)
            {
                if (_Build > v._Build)
                    return 1;
                return -1;
            }
            if (_Revision != v._Revision)
            {
                if (_Revision > v._Revision)
                    return 1;
                return -1;
            }    
            if (_Optional != v._Optional)
            {
                if (_Optional > v._Optional)
                    return 1;
                return -1;
            }  
            return 0;
        }

        /// <summary>
        /// All instances of FirmwareVersion are ordered, is this one greater than, less than, or equal to the supplied instance?
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(FirmwareVersion other)
        {
            // Must give the same order as CompareTo(object) so sorting through either interface
            // agrees.
            if (other == null)
                return 1;
            else if (_Major != other._Major)
            {
                if (_Major > other._Major)
                    return 1;
                return -1;
            }
            else if (_Minor != other._Minor)
            {
                if (_Minor > other._Minor)
                    return 1;
                return -1;
            }
            else if (_Build != other._Build)
            {
                if (_Build > other._Build)
                    return 1;
                return -1;
            }
            if (_Revision != other._Revision)
            {
                if (_Revision > other._Revision)
                    return 1;
                return -1;
            }    
            if (_Optional != other._Optional)
            {
                if (_Optional > other._Optional)
                    return 1;
                return -1;
            }  
            return 0;
        }

        /// <summary>
        /// Do the fields in obj match the fields in this instance? 
        /// </summary>
        /// <param name="obj">The instance to test.</param>
        /// <returns>true or false, respectively, if the obj and this instance do or do not match.</returns>
        public override bool Equals(object obj)
        {
            FirmwareVersion v = obj as FirmwareVersion;
            if (v == null)
                return false;

            // Absent fields compare as -1, so "1.2" and "1.2.0" are not equal.
            if (_Major != v._Major || _Minor != v._Minor || _Build != v._Build || _Revision != v._Revision)
                return false;

            if (_Optional != v._Optional)
                return false;

            return true;
        }

        /// <summary>
        /// Do the fields in the supplied instance match the fields in this instance? 
        /// </summary>
        /// <param name="obj">The instance to test.</param>
        /// <returns>true or false, respectively, if the obj and this instance do or do not match.</returns>
        public bool Equals(FirmwareVersion obj)
        {
            if (obj == null)
                return false;

            if (_Major != obj._Major || _Minor != obj._Minor || _Build != obj._Build || _Revision != obj._Revision)
                return false;

            if (_Optional != obj._Optional)
                return false;

            return true;
        }

        /// <summary>
        /// Create a friendly version string of the <see cref="FirmwareVersion"/> object.
        /// </summary>
        /// <returns>A string of the form 0.0.0.0.0.</returns>
        public override string ToString()
        {
            // The field count is chosen by the first absent field. For example, Build 3 with
            // Revision -1 prints "1.2.3". Fields after the first absent one are not printed even
            // if set.
            if (_Build == -1)
                return (this.ToString(2));
            if (_Revision == -1)
                return (this.ToString(3));
            if (_Optional == -1)
                return (this.ToString(4));
            return (this.ToString(5));
        }

        /// <summary>
        /// Create a friendly version string to the fieldCount level of the <see cref="FirmwareVersion"/> object.
        /// </summary>
        /// <param name="fieldCount"></param>
        public string  ToString(int fieldCount)
        {
            // Counts 0 to 2 always succeed. Higher counts need every field up to that count to be
            // present. Any count above 5 or below 0 throws ArgumentException.
            switch (fieldCount)
            {
                case 0:
                    return String.Empty;

                case 1:
                    return String.Concat(_Major);

                case 2:
                    return String.Concat(_Major, '.', _Minor);
                    
                default:
                    // FieldCount 3 or greater...
                    if (_Build == -1)
                        throw new ArgumentException("fieldCount");

                    if (fieldCount == 3)
                        return String.Concat(_Major, '.', _Minor, '.', _Build);

                    // FieldCount 4 or greater...
                    if (_Revision == -1)
                        throw new ArgumentException("fieldCount");
                    if (fieldCount == 4)
                        return String.Concat(Major, '.', _Minor, '.', _Build, '.', _Revision);

                    // FieldCount 5 or greater...
                    if (_Optional == -1)
                        throw new ArgumentException("fieldCount");
                    if (fieldCount == 5)
                        return String.Concat(Major, '.', _Minor, '.', _Build, '.', _Revision, '.', _Optional);

                    throw new ArgumentException("fieldCount");
            }
        }

        /// <summary>
        /// Compute a hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // XOR matches Equals, because equal field values give equal hashes. Swapped values
            // collide, so "1.2.3" and "1.3.2" share a hash.
            return (_Major.GetHashCode() ^ _Minor.GetHashCode() ^ _Build.GetHashCode() ^ _Revision.GetHashCode() ^ _Optional.GetHashCode());
        }

        /// <summary>
        /// Compare the left operand to the right operand.
        /// </summary>
        /// <param name="v1">The left operand.</param>
        /// <param name="v2">The right operand.</param>
        public static bool operator ==(FirmwareVersion v1, FirmwareVersion v2)
        {
            // The cast to object avoids calling this operator recursively. Two nulls are equal,
            // and a null never equals an instance.
            if ((object)v1 == null)
            {
                return (object)v2 == null;
            }
            return v1.Equals(v2);
        }

        /// <summary>
        /// Compare the left operand to the right operand.
        /// </summary>
        /// <param name="v1">The left operand.</param>
        /// <param name="v2">The right operand.</param>
        public static bool operator !=(FirmwareVersion v1, FirmwareVersion v2)
        {
            return !(v1 == v2);
        }

        /// <summary>
        /// Compare the left operand to the right operand.
        /// </summary>
        /// <param name="v1">The left operand.</param>
        /// <param name="v2">The right operand.</param>
        public static bool operator <(FirmwareVersion v1, FirmwareVersion v2)
        {
            // Only a null left operand throws. A null right operand makes CompareTo return 1, so v
            // < null is false.
            if (((object)v1) == null)
                throw new ArgumentNullException("v1");
            return (v1.CompareTo(v2) < 0);
        }

        /// <summary>
        /// Compare the left operand to the right operand.
        /// </summary>
        /// <param name="v1">The left operand.</param>
        /// <param name="v2">The right operand.</param>
        public static bool operator <=(FirmwareVersion v1, FirmwareVersion v2)
        {
            if (((object)v1) == null)
                throw new ArgumentNullException("v1");
            return (v1.CompareTo(v2) <= 0);
        }

        /// <summary>
        /// Compare the left operand to the right operand.
        /// </summary>
        /// <param name="v1">The left operand.</param>
        /// <param name="v2">The right operand.</param>
        public static bool operator >(FirmwareVersion v1, FirmwareVersion v2)
        {
            // The operands are swapped, so for > and >= it is a null right operand that throws,
            // reported under the name "v1".
            return v2 < v1;
        }

        /// <summary>
        /// Compare the left operand to the right operand.
        /// </summary>
        /// <param name="v1">The left operand.</param>
        /// <param name="v2">The right operand.</param>
        public static bool operator >= (FirmwareVersion v1, FirmwareVersion v2)
        {
            return v2 <= v1;
        }

        /// <summary>
        /// Parse a version string that takes the form 0.0.0.0.0 to a <see cref="FirmwareVersion"/> object.
        /// </summary>
        /// <param name="input"></param>        
        public static FirmwareVersion Parse(string input)
        {
            // Only a null string throws. A malformed string returns null instead of throwing.
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            FirmwareVersion v;

            if (!TryParse(input, out v))
            {
                return null;
            }
            return v;
        }

        /// <summary>
        /// Parse a version string that takes the form 0.0.0.0.0 to a <see cref="FirmwareVersion"/> object.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="result"></param>
        public static bool TryParse(string input, out FirmwareVersion result)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            int major, minor, build, revision, optional;

            // Only 2 to 5 dot-separated parts are accepted, so "1" fails. Empty parts, as in
            // "1..2" or "1.2.", fail in TryParseComponent.
            string[] parts = input.Split('.');
            int len = parts.Length;

            if (len < 2 || len > 5)
            {
                result = null;
                return false;
            }
            
            if (!TryParseComponent(parts[0], out major))
            {
                result = null;
                return false;
            }
            if (!TryParseComponent(parts[1], out minor))
            {
                result = null;
                return false;
            }
            if (len > 2)
            {
                if (!TryParseComponent(parts[2], out build))
                {
                    result = null;
                    return false;
                }
                if (len > 3)
                {
                    if (!TryParseComponent(parts[3], out revision))
                    {
                        result = null;
                        return false;
                    }
                    if (len > 4)
                    {
                        if (!TryParseComponent(parts[4], out optional))
                        {
                            result = null;
                            return false;
                        }
                        result = new FirmwareVersion(major, minor, build, revision, optional);
                    }
                    else
                    {
                        result = new FirmwareVersion(major, minor, build, revision);
                    }
                }
                else
                {
                    result = new FirmwareVersion(major, minor, build);
                }
            }
            else
            {
                result = new FirmwareVersion(major, minor);
            }
            return true;
        }

        private static bool TryParseComponent(string component, out int parsedComponent)
        {
            // Invariant culture keeps results independent of the current culture.
            // NumberStyles.Integer also accepts surrounding whitespace and a leading sign, so "
            // +3" parses as 3. Values beyond Int32.MaxValue fail instead of overflowing.
            if (!Int32.TryParse(component, NumberStyles.Integer, CultureInfo.InvariantCulture,
                out parsedComponent))
            {
                return false;
            }
            // Rejecting negatives keeps -1 reserved for absent fields and keeps the constructors
            // from throwing on parsed input. "-0" parses to 0 and passes.
            if (parsedComponent < 0)
            {
                return  false;
            }
            return true;
        }        
    }
}
