/// <summary>
/// LoaderManager caches Picture downloads by URL but does not cache WWW ones.
/// </summary>
public enum EnumResouceType
{
    Picture,
    WWW
}
