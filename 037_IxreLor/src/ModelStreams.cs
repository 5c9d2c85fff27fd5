/*
 * Specialises the archive stream for part and assembly models and for the definition stream, which
 * is always opened under the fixed names "Contents" and "Definition".
 */
using IxreLor;

abstract class ModelStream : ArchiveStream
{
    protected BaseConfig_c m_config;
    /// <summary>
    /// Hook that does nothing here; overrides can act before a model is serialized.
    /// </summary>
    public virtual void PreSerializeModel() { }
}

class PartStream : ModelStream
{
    unsafe public PartStream(ModelContext_c* modelContext, BaseConfig_c config) : base(modelContext, config) { }
}
class AssemStream : ModelStream
{
    unsafe public AssemStream(ModelContext_c* modelContext, BaseConfig_c config) : base(modelContext, config) { }

    /// <summary>
    /// The assembly pointer is reinterpreted as a model pointer so that SerializeModel, which takes
    /// a model pointer, can fill it in.
    /// </summary>
    unsafe public void SerializeIn(moAssembly_c** assembly)
    {
        SerializeModel((moModel_c**)assembly);
    }
}

class DefinitionStream : ArchiveStream
{
    unsafe public DefinitionStream(ModelContext_c* modelContext) : base(modelContext, "Contents", "Definition") { }
}
