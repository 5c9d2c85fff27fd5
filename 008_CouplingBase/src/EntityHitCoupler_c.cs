/*
 * Pairs a type, passed to the base handle, with a native entity-hit pointer kept in a private
 * field.
 */
using CmdInterface;
using System;
using System.Runtime.CompilerServices;

namespace CouplingBase
{
    unsafe public class EntityHitCoupler_c : EntityHitHandle_c
    {
        public EntityHitCoupler_c(System.Type type, moEntityHit_c* entityHit)
            : base(type)
        {
            m_entityHit = entityHit;
        }

        private moEntityHit_c* m_entityHit;
    }//  EntityHitCoupler_c
} // end CouplingBase
