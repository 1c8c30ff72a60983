// Replacement for the ByteAether.Ulid package, which the package registry here does not serve.
// It holds only what the SDK calls (Ulid.New()) and hands the work on to the served Ulid package.
namespace ByteAether.Ulid
{
    public readonly struct Ulid
    {
        private readonly System.Ulid value;

        private Ulid(System.Ulid value)
        {
            this.value = value;
        }

        public static Ulid New()
        {
            return new Ulid(System.Ulid.NewUlid());
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
