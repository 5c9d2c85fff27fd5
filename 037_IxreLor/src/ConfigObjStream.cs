/*
 * Nullable annotations and warnings are disabled for this file only.
 */
#nullable disable
/// <summary>
/// Extends ArchiveStream by holding one BaseConfig_c reference.
/// </summary>
internal class ConfigObjStream : IxreLor.ArchiveStream
{
  private IxreLor.BaseConfig_c m_config;
}
