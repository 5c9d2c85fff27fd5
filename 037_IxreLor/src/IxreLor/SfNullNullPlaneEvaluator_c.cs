/*
 * Validates a reference plane from a triplet that holds a single surface and no other inputs.
 * isValid requires a valid surface constraint type, then accepts cone, cylinder and sphere
 * surfaces silently and any other surface with a warning.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
  public class SfNullNullPlaneEvaluator_c : RefPlaneEvaluator_c
  {
    /// <summary>
    /// The surface entry, which is null when the triplet holds no surface.
    /// </summary>
    private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_surf;

    public SfNullNullPlaneEvaluator_c(
      ConstrRefPlaneRequest_c request,
      ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
      : base(request, triplet)
    {
      this.m_surf = this.hasOneSurface();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool hasValidConstraintTypes()
    {
      if (this.isValidConstraintForSurf(this.getConstraintType(this.m_surf)))
        return true;
      this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
      GC.KeepAlive(this);
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool isValid()
    {
      if (!this.hasValidConstraintTypes())
        return false;
      // When geometry is present the two predicates are complementary. With a valid type, isValid
      // therefore returns false only when the surface entry or its wrapper is missing.
      if (this.isTangentConeOrSphereIncomp())
        return true;
      if (this.isTangentGenSurfIncomp())
      {
        this.Triplet.setCoreStatusMessage("ConstrRefPlnWarnMsg.GenSurfAndNoPoint", false);
        GC.KeepAlive(this);
        return true;
      }
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool isInputGeomAvailable()
    {
      if (this.m_surf == null)
        return false;
      if (this.m_surf.GeomWrapper != null)
        return true;
      GC.KeepAlive(this);
      return false;
    }

    public override ValidTypesData_c getConstrintTypes(int index)
    {
      ValidTypesData_c constrintTypes = base.getConstrintTypes(index);
      // Only a soft surface slot gets a default, the tangent constraint.
      if (this.IsSoft(index) && this.IsSurface(index))
        constrintTypes.DefaultType = typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c);
      GC.KeepAlive(this);
      return constrintTypes;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Apply(ConstrRefPlaneRequest_c request, int index) => true;

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isTangentGenSurfIncomp()
    {
      // True when geometry is present and the surface is neither a cone or cylinder nor a sphere.
      if (!this.isInputGeomAvailable() || this.isSurfAConeOrCylinderSurface(this.m_surf.GeomWrapper) || this.isSurfASphereSurface(this.m_surf.GeomWrapper))
        return false;
      GC.KeepAlive(this);
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isTangentConeOrSphereIncomp()
    {
      if (!this.isInputGeomAvailable() || !this.isSurfAConeOrCylinderSurface(this.m_surf.GeomWrapper) && !this.isSurfASphereSurface(this.m_surf.GeomWrapper))
        return false;
      GC.KeepAlive(this);
      return true;
    }
  }
}
