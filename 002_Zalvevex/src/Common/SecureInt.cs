/*
 * Holds a read-only int. It converts implicitly to int and ToString prints the int, so it can be
 * used wherever an int is read.
 */
namespace Zalvevex.Common
{
    public struct SecureInt
    {
        private readonly int _value;

        public SecureInt(int value)
        {
            _value = value;
        }

        public int Value
        {
            get { return _value; }
        }

        public static implicit operator int(SecureInt secureInt)
        {
            return secureInt._value;
        }

        public override string ToString()
        {
            return _value.ToString();
        }
    }
}
