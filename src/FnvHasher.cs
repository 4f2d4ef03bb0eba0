internal sealed class FnvHasher
{
    /// <summary>
    /// 指定した文字列のハッシュ値を計算します。
    /// </summary>
    /// <param name="value">ハッシュ値を計算する文字列。</param>
    /// <returns>value のハッシュ値。value が null の場合は 0 です。</returns>
    internal static uint ComputeHash(string value)
    {
        if (value == null)
        {
            return 0;
        }

        // 32-bit FNV-1a: each character is XORed in, then the hash is multiplied by the prime.
        uint hash = 2166136261; // FNV オフセット ベース
        // unchecked keeps the multiplication wrapping modulo 2^32, even in a checked build.
        unchecked // オーバーフローの場合は無視
        {
            for (int i = 0; i < value.Length; i++)
            {
                // Each UTF-16 character is used whole, not split into bytes.
                hash = (uint)((value[i] ^ hash) * // 各桁に対してハッシュを計算
                               16777619);         // FNV プライム値
            }
        }

        return hash;
    }
}
