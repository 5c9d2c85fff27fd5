namespace ClrLoad;


public unsafe class LoadUi_c
{
  /// <summary>
  /// Runs only once, since the check on cj returns early after the first call; each module is set
  /// up in turn with its own 16-byte block.
  /// </summary>
  public static void DoWork()
  {
    // Only cj is tested, so if a later step throws, a repeat call still returns early and the
    // remaining modules stay unset.
    if (Module1.cj != null)
      return;

    LoadAnnotationBase_c* annotationStack = (LoadAnnotationBase_c*)Module1.@new(16ul);
    try
    {
      Module1.cj = annotationStack != null ? Module1.rq(annotationStack) : null;
    }
    catch
    {
      // Frees the block only when the setup call throws, then rethrows so the caller sees the
      // failure.
      Module1.delete(annotationStack, 16ul);
      throw;
    }

    LoadAsmFeatureBase_c* asmFeatureStack = (LoadAsmFeatureBase_c*)Module1.@new(16ul);
    try
    {
      Module1.eg = asmFeatureStack != null ? Module1.rm(asmFeatureStack) : null;
    }
    catch
    {
      Module1.delete(asmFeatureStack, 16ul);
      throw;
    }

    LoadContentBase_c* contentStack = (LoadContentBase_c*)Module1.@new(16ul);
    try
    {
      Module1.ik = contentStack != null ? Module1.rl(contentStack) : null;
    }
    catch
    {
      Module1.delete(contentStack, 16ul);
      throw;
    }

    LoadRefGeomBase_c* refGeomStack = (LoadRefGeomBase_c*)Module1.@new(16ul);
    try
    {
      Module1.ev = refGeomStack != null ? Module1.rn(refGeomStack) : null;
    }
    catch
    {
      Module1.delete(refGeomStack, 16ul);
      throw;
    }

    LoadSheetMetalBase_c* sheetMetalStack = (LoadSheetMetalBase_c*)Module1.@new(16ul);
    try
    {
      Module1.fo = sheetMetalStack != null ? Module1.ro(sheetMetalStack) : null;
    }
    catch
    {
      Module1.delete(sheetMetalStack, 16ul);
      throw;
    }

    LoadSketchBase_c* nativeStack1 = (LoadSketchBase_c*)Module1.@new(16ul);
    try
    {
      Module1.cv = nativeStack1 != null ? Module1.rp(nativeStack1) : null;
    }
    catch
    {
      Module1.delete(nativeStack1, 16ul);
      throw;
    }
  }
}
