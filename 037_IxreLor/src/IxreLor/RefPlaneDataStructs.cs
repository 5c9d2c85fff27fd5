/*
 * Builds order-independent lookup keys from up to three geometry types and maps each combination
 * to an evaluator type. PlaneGeomKey_c gives each entry a rank from its wrapper type and keeps its
 * position, and PlaneGeomComparer_c sorts entries by that rank and then by position.
 * PlaneGeomSet_c is a sorted list of those keys, so its equality and hash depend only on the ranks
 * in sorted order; any permutation of the same types gives an equal set. PlaneEvalDictionary_c
 * fills a Dictionary keyed by such sets, and a set built from a constraint triplet is then used to
 * look up the matching Type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace IxreLor
{
    /// <summary>
    /// Pairs a geometry wrapper type with the slot it came from; the type decides ranking and the
    /// slot only breaks ties between keys of equal rank.
    /// </summary>
    public class PlaneGeomKey_c
    {
        
        
        /// <summary>
        /// May be null, which ranks the same as an unrecognised type.
        /// </summary>
        private System.Type m_geomType;
        private int m_index;

        public PlaneGeomKey_c(System.Type geomType, int index)
        {
            m_geomType = geomType;
            m_index = index;
        }

        public int GeomIndex
        {
            get
            {
                if (m_geomType == null)
                    return 0;

                System.Type srfType = typeof(SurfaceWrapper_w);
                System.Type planeType = typeof(PlaneWrapper_w);
                System.Type curveType = typeof(CurveWrapper_w);
                System.Type lineType = typeof(LineWrapper_w);
                System.Type ptType = typeof(PointWrapper_w);

                if (ptType == m_geomType)
                    return 1;

                if (lineType == m_geomType)
                    return 2;

                if (curveType == m_geomType)
                    return 3;

                if (planeType == m_geomType)
                    return 4;

                if (srfType == m_geomType)
                    return 5;

                return 0;

            }

        }

        public int OrderIndex
        {
            get
            {
                return m_index;
                
            }
        }

        /// <summary>
        /// Rank times 100 plus slot, e.g. a line key in slot 2 hashes to 2*100+2 = 202; SortedList
        /// orders with the comparer, not this hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = this.GeomIndex * 100;
            hash += this.OrderIndex;
            return hash;
        }

        public System.Type GeomType
        {
            get { return m_geomType; }
        }

     


    }


    /// <summary>
    /// Orders keys ascending by rank, so null and unknown types sort first and surfaces last, then
    /// ascending by slot among equal ranks.
    /// </summary>
    public class PlaneGeomComparer_c : IComparer<PlaneGeomKey_c>
    {
        public PlaneGeomComparer_c()
        {
         
        }

        virtual public int Compare(PlaneGeomKey_c k0, PlaneGeomKey_c k1)
        {
            // Only the sign matters: equal ranks fall through, greater gives 1 and smaller gives
            // -1, e.g. a point (1) against a line (2) returns -1.
            if (k0.GeomIndex != k1.GeomIndex)
            {
                int autoIncrement = -1;
                if (k0.GeomIndex >= k1.GeomIndex)
                    autoIncrement = -autoIncrement;
                return autoIncrement;
            }
            // Same sign rule on the slot, so two points in slots 2 and 0 sort slot 0 first.
            if (k0.OrderIndex != k1.OrderIndex)
            {
                int autoIncrement1 = -1;
                if (k0.OrderIndex >= k1.OrderIndex)
                    autoIncrement1 = -autoIncrement1;
                return autoIncrement1;
            }
            // Zero only when both rank and slot match; SortedList.Add then rejects the second key
            // as a duplicate with ArgumentException.
            return 0;
        }


    }

    /// <summary>
    /// Holds at most three keys sorted by the comparer, so the key order is a normalised list of
    /// ranks that Equals and GetHashCode compare; the value kept per key is a wrapper type.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class PlaneGeomSet_c : SortedList<PlaneGeomKey_c, System.Type>
    {
        /// <summary>
        /// Reads the first three entries of triplet.AllGeoms, so that array needs at least three
        /// elements; two non-null entries with the same rank and the same Index make Add throw.
        /// </summary>
        public unsafe PlaneGeomSet_c(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(3, new PlaneGeomComparer_c())
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c[] constraints = triplet.AllGeoms;

            for (int i = 0; i < 3; i++)
            {
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c constraint;
                constraint = constraints[i];
                // A missing constraint adds no key, leaving Count below three, and Equals then
                // rejects every set that has three entries.
                if (constraint == null)
                {

                    continue;
                }
                GeometryWrapper_w geomWrapper;
                geomWrapper = constraint.GeomWrapper;
                System.Type geomType;

                if (geomWrapper != null)
                {

                    // The wrapper's own type decides the rank unless the line check below replaces
                    // it.
                    geomType = geomWrapper.getWrapperType();


                    // When the wrapper has a Line and Module1.bqsp returns false for its Ref, the
                    // key is ranked as a curve (3) instead of a line (2), so lookup picks a curve
                    // combination.
                    if (geomWrapper.Line != null)
                    {
                        if (!Module1.bqsp(geomWrapper.Line.Ref))
                        {

                            geomType = typeof(CurveWrapper_w);

                        }

                    }

                    PlaneGeomKey_c key;
                    key = new PlaneGeomKey_c(geomType, constraint.Index);
                    // The key carries the possibly replaced type for ranking, while the stored
                    // value is always the wrapper's own type from getWrapperType.
                    this.Add(key, geomWrapper.getWrapperType());
                }
                else
                {
                    // A constraint without a wrapper still fills its slot with a rank-0 key and a
                    // null value, so Count stays at three for this entry.
                    PlaneGeomKey_c key;
                    key = new PlaneGeomKey_c(null, constraint.Index);
                    this.Add(key, null);
                }

            }
        }


        /// <summary>
        /// Builds a set straight from three types in slots 0, 1 and 2; the slots differ, so Add
        /// never sees a duplicate, and null types are allowed and rank 0.
        /// </summary>
        public PlaneGeomSet_c(System.Type t0, System.Type t1, System.Type t2)
            : base(3, new PlaneGeomComparer_c())
        {

            PlaneGeomKey_c key;
            key = new PlaneGeomKey_c(t0, 0);
            this.Add(key, t0);

            key = new PlaneGeomKey_c(t1, 1);
            this.Add(key, t1);

            key = new PlaneGeomKey_c(t2, 2);
            this.Add(key, t2);
        }

        /// <summary>
        /// Two sets are equal when they have the same count and the same rank at each sorted
        /// position; slots and stored values are ignored, so the sets from (point, line, null) and
        /// (line, null, point) are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            PlaneGeomSet_c tgt = obj as PlaneGeomSet_c;

            if (tgt == null)
            {
                return false;
            }
            // Different counts are unequal even when the ranks they share match.
            if (this.Count != tgt.Count)
            {
                return false;
            }

            int i = 0;
            // Copies keys in the list's sorted order into fixed three-element arrays; unused
            // positions stay null.
            PlaneGeomKey_c[] myKeys = new PlaneGeomKey_c[3] { null, null, null };
            foreach (PlaneGeomKey_c key in this.Keys)
            {
                myKeys[i] = key;
                i++;
            }
            i = 0;
            PlaneGeomKey_c[] tgtKeys = new PlaneGeomKey_c[3] { null, null, null };
            foreach (PlaneGeomKey_c key in tgt.Keys)
            {
                tgtKeys[i] = key;
                i++;
            }

            // Compares position by position: a key present on one side only is unequal, and
            // otherwise the ranks must match; this works only because both lists are sorted by
            // rank first.
            for (int j = 0; j < 3; j++)
            {

                if ((myKeys[j] != null) && (tgtKeys[j] == null))
                    return false;
                else if (( myKeys[j] == null ) && (tgtKeys[j] != null ))
                    return false;
                else if (myKeys[j] != null)
                {
                    PlaneGeomKey_c key = tgtKeys[j];
                    if (key != null)
                    {
                        int geomIndex = key.GeomIndex;
                        if (myKeys[j].GeomIndex != geomIndex)
                           return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Packs the sorted ranks into a three-digit number, weights 100, 10 and 1 by position;
        /// ranks never exceed 5, so digits never carry and different rank lists get different
        /// hashes, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            int i = 0;
            foreach (PlaneGeomKey_c key in this.Keys)
            {
                if (i == 0)
                {
                    // Example: point, line and null sort to ranks 0, 1, 2, giving 0*100 + 1*10 + 2
                    // = 12.
                    hash += key.GeomIndex * 100;
                }
                else if (i == 1)
                {
                    hash += key.GeomIndex * 10;
                }
                else if (i == 2)
                {
                    hash += key.GeomIndex;

                }
                i++;
            }


            return hash;
        }


    }

    /// <summary>
    /// Maps every registered geometry combination to a Type; because set equality ignores order,
    /// each unordered combination needs one entry and a set from any slot order finds it.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class PlaneEvalDictionary_c : Dictionary<PlaneGeomSet_c, System.Type>
    {
        
        /// <summary>
        /// Writes with the indexer, so a combination registered twice keeps the later value instead
        /// of throwing as Add would.
        /// </summary>
        public PlaneEvalDictionary_c()
        {

            // Three null types give ranks 0, 0, 0 and hash 0, which a triplet whose three wrappers
            // are all missing also produces.
            System.Type evalType = typeof(NullNullNullPlaneEvaluator_c);
            PlaneGeomSet_c set = new PlaneGeomSet_c(null, null, null);
            this[set] = evalType;

            // point eval types
            evalType = typeof(PtNullNullPlaneEvaluator_c);
            // Sorted ranks 0, 0, 1 and hash 1: one point plus two empty slots in any order.
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), null, null);
            this[set] = evalType;

            evalType = typeof(PtPtNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PointWrapper_w), null);
            this[set] = evalType;
            
            evalType = typeof(PtLnNullPlaneEvaluator_c);
            // Also reached by a triplet holding a line and a point in either order with one empty
            // slot, as sorting gives ranks 0, 1, 2 (hash 12) both ways.
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(LineWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(PtCrNullPlaneEvaluator_c);
            // A line whose Module1.bqsp check fails is ranked as a curve, so a point with such a
            // line lands here instead of on the point-line entry above.
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(CurveWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(PtPlNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PlaneWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(PtSfNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(SurfaceWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(PtPtPtPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PointWrapper_w), typeof(PointWrapper_w));
            this[set] = evalType;

            // Values need not end in PlaneEvaluator_c; this combination maps to
            // PtPtLnInvalidPlane_c, and the lookup returns that Type itself, not an instance.
            evalType = typeof(PtPtLnInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PointWrapper_w), typeof(LineWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtPtCrInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PointWrapper_w), typeof(CurveWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtPtPlPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PointWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtPtSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PointWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtLnLnInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(LineWrapper_w), typeof(LineWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtLnCrInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(LineWrapper_w), typeof(CurveWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtLnPlInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(LineWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtLnSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(LineWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtCrCrInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(CurveWrapper_w), typeof(CurveWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtCrPlInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(CurveWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtCrSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(CurveWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtPlPlPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PlaneWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtPlSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(PlaneWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(PtSfSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PointWrapper_w), typeof(SurfaceWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;



            // line eval types
            evalType = typeof(LnNullNullPlaneEvaluator_c);
            // From here each section starts at a higher rank and pairs it only with equal or
            // higher ranks, because mixes with lower ranks already match the earlier entries.
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), null, null);
            this[set] = evalType;

            evalType = typeof(LnLnNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(LineWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(LnCrNullInvalidPlane_c);
            // A line and a curve with one empty slot sort to ranks 0, 2, 3 and hash 23.
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(CurveWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(LnPlNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(PlaneWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(LnSfNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(SurfaceWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(LnLnLnInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(LineWrapper_w), typeof(LineWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnLnCrInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(LineWrapper_w), typeof(CurveWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnLnPlInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(LineWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnLnSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(LineWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnCrCrInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(CurveWrapper_w), typeof(CurveWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnCrPlInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(CurveWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnCrSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(CurveWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnPlPlPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(PlaneWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnPlSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(PlaneWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(LnSfSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(LineWrapper_w), typeof(SurfaceWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;


            // curve eval types
            evalType = typeof(CrNullNullPlaneEvaluator_c);
            // Curve combinations skip points and lines, which the point and line sections already
            // cover.
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), null, null);
            this[set] = evalType;

            evalType = typeof(CrCrNullInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(CurveWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(CrPlNullInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(PlaneWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(CrSfNullInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(SurfaceWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(CrCrCrInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(CurveWrapper_w), typeof(CurveWrapper_w));
            this[set] = evalType;

            evalType = typeof(CrCrPlInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(CurveWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(CrCrSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(CurveWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(CrPlPlInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(PlaneWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            // Curve, plane and surface sort to ranks 3, 4, 5 and hash 345, so any order of these
            // three types finds this entry.
            evalType = typeof(CrPlSfPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(PlaneWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(CrSfSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(CurveWrapper_w), typeof(SurfaceWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;


            // plane eval types
            evalType = typeof(PlNullNullPlaneEvaluator_c);
            // Plane combinations pair only with planes, surfaces or empty slots.
            set = new PlaneGeomSet_c(typeof(PlaneWrapper_w), null, null);
            this[set] = evalType;

            evalType = typeof(PlPlNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PlaneWrapper_w), typeof(PlaneWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(PlSfNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PlaneWrapper_w), typeof(SurfaceWrapper_w), null);
            this[set] = evalType;

            evalType = typeof(PlPlPlInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PlaneWrapper_w), typeof(PlaneWrapper_w), typeof(PlaneWrapper_w));
            this[set] = evalType;

            evalType = typeof(PlPlSfPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(PlaneWrapper_w), typeof(PlaneWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;

            evalType = typeof(PlSfSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(PlaneWrapper_w), typeof(SurfaceWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;


            // surface eval types
            evalType = typeof(SfNullNullPlaneEvaluator_c);
            // Surface combinations only need surfaces and empty slots, as surfaces rank highest.
            set = new PlaneGeomSet_c(typeof(SurfaceWrapper_w), null, null);
            this[set] = evalType;

            evalType = typeof(SfSfNullPlaneEvaluator_c);
            set = new PlaneGeomSet_c(typeof(SurfaceWrapper_w), typeof(SurfaceWrapper_w), null);
            this[set] = evalType;

            // Three surfaces sort to ranks 5, 5, 5 and hash 555, the largest hash any set can
            // produce.
            evalType = typeof(SfSfSfInvalidPlane_c);
            set = new PlaneGeomSet_c(typeof(SurfaceWrapper_w), typeof(SurfaceWrapper_w), typeof(SurfaceWrapper_w));
            this[set] = evalType;





        }

      
        



    }



}
