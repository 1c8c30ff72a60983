// Replacement for the ByteAether.Ulid package, which the package registry here does not serve.
// It holds only what the SDK calls (Ulid.New()) and hands the work on to the served Ulid package.
namespace ByteAether.Ulid
{
    public static class Ulid
    {
        public static System.Ulid New()
        {
            return System.Ulid.NewUlid();
        }
    }
}
