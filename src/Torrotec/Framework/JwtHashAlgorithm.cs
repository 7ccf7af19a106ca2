/*
 * Lists three JWT hash algorithms: HS256, HS384 and HS512.
 */
namespace Torrotec.Framework
{
    public enum JwtHashAlgorithm
    {
        HS256,
        HS384,
        HS512
    }
}
