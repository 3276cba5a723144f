/*
 * Lists the four states a stored or cached product license can be in.
 */
namespace ObbeLia
{
    using Common;

    public enum LicenseMode
    {
        LICENSED,
        TRIAL,
        EXPIRED,
        INVALID
    }
}
