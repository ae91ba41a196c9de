// Stand-in for the Java bridge of Mono.Android: the base of every Android object, and the
// character sequence that Android text APIs take.
namespace Java.Lang
{
    public class Object
    {
    }

    public interface ICharSequence
    {
        int Length();
        string ToString();
    }

    public class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value ?? "";
        }

        public int Length()
        {
            return value.Length;
        }

        public override string ToString()
        {
            return value;
        }
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Marks a managed member as bound to a Java one; carries the Java name only.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.All)]
    public class RegisterAttribute : System.Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
