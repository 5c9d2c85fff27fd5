/*
 * Fills six static Module1 fields, each with the result of passing a freshly allocated 16-byte
 * native block to its own Module1 function. Steps run in a fixed order, and each frees its block
 * and rethrows if the call throws.
 */
namespace ClrLoad;


public unsafe class LoadUi_c
{
  public static void DoWork()
  {
    // A non-null cj marks that setup already ran, so repeat calls return without allocating.
    if (Module1.cj != null)
      return;

    LoadAnnotationBase_c* annotationLoader = (LoadAnnotationBase_c*)Module1.@new(16ul);
    try
    {
      // A null block sets the field to null without a call; on a throw the block is freed and the
      // error rethrown, so later fields stay unset.
      Module1.cj = annotationLoader != null ? Module1.rq(annotationLoader) : null;
    }
    catch
    {
      Module1.delete(annotationLoader, 16ul);
      throw;
    }

    LoadAsmFeatureBase_c* asmFeatureLoader = (LoadAsmFeatureBase_c*)Module1.@new(16ul);
    try
    {
      Module1.eg = asmFeatureLoader != null ? Module1.rm(asmFeatureLoader) : null;
    }
    catch
    {
      Module1.delete(asmFeatureLoader, 16ul);
      throw;
    }

    LoadContentBase_c* contentLoader = (LoadContentBase_c*)Module1.@new(16ul);
    try
    {
      Module1.ik = contentLoader != null ? Module1.rl(contentLoader) : null;
    }
    catch
    {
      Module1.delete(contentLoader, 16ul);
      throw;
    }

    LoadRefGeomBase_c* refGeomLoader = (LoadRefGeomBase_c*)Module1.@new(16ul);
    try
    {
      Module1.ev = refGeomLoader != null ? Module1.rn(refGeomLoader) : null;
    }
    catch
    {
      Module1.delete(refGeomLoader, 16ul);
      throw;
    }

    LoadSheetMetalBase_c* sheetMetalLoader = (LoadSheetMetalBase_c*)Module1.@new(16ul);
    try
    {
      Module1.fo = sheetMetalLoader != null ? Module1.ro(sheetMetalLoader) : null;
    }
    catch
    {
      Module1.delete(sheetMetalLoader, 16ul);
      throw;
    }

    LoadSketchBase_c* sketchLoader = (LoadSketchBase_c*)Module1.@new(16ul);
    try
    {
      Module1.cv = sketchLoader != null ? Module1.rp(sketchLoader) : null;
    }
    catch
    {
      Module1.delete(sketchLoader, 16ul);
      throw;
    }
  }
}
