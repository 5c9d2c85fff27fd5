// Stand-in for the host CAD program's native display enums that 012 (FeatureCoupling) hands to the
// model view's display-list calls (stubs/CouplingBaseNative). Only the members the code names.
internal enum ActionOnGraphicsClosure_e { MOD_ACTION_DELETE_LAYER }
internal enum AttribAction_e { MOD_ERASE_OR_ADD }
internal enum GraphicsClass_e { MOD_BODY }
