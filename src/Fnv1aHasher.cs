/// <summary>
/// Computes a 32-bit FNV-1a hash over the string's UTF-16 chars. Each char is XORed into the hash
/// before multiplying by the FNV prime; null gives 0, and an empty string gives the offset basis.
/// </summary>
internal sealed class Fnv1aHasher
{
    internal static uint ComputeHash(string text)
    {
        uint hash = default(uint);
        if (text != null)
        {
            hash = 2166136261u;
            for (int i = 0; i < text.Length; i = checked(i + 1))
            {
                hash = (text[i] ^ hash) * 16777619u;
            }
        }

        return hash;
    }
}
