/*
 * Defines a request whose InitializePacket returns a new MainToolboxComponentPacket_c directly,
 * without building a root packet or calling Initialize. The root packet class's Initialize returns
 * false and sets no active packet. FinishCreation and every packet override return false, and the
 * only state is an IsActive flag that is false until set.
 */
using System;

namespace IxreLor
{
  public class ToolboxComponentRequest_c : FeatureRequestBase
  {
    public ToolboxComponentRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(coreComp, coreFeat) {}
    public ToolboxComponentRequest_c(CoreComponent_c coreComp)  : base(coreComp) {}
    public override bool FinishCreation(DataPacket_c packet) { return false; }

    public override DataPacket_c InitializePacket()
    {
      // The main packet is returned as is: no root packet wraps it and its Initialize is not
      // called.
      return new ToolboxComponentRequest_c.MainToolboxComponentPacket_c();
    }

    [Serializable]
    public new class RootToolboxComponentPacket_c : RootDataPacket_c
    {
      /// <summary>
      /// Returns false without setting ActivePacket, so a root packet initialized this way has no
      /// active packet.
      /// </summary>
      public override bool Initialize(Request_c request, int index) { return false; }
    }

    public class MainToolboxComponentPacket_c : MainDataPacket_c
    {
      private bool m_isActive;

      public MainToolboxComponentPacket_c() { m_isActive = false; }

			/// <summary>
			/// All four overrides fail unconditionally, so this packet never validates, loads,
			/// applies or creates anything.
			/// </summary>
			public override bool Validate(Request_c request){ return false; }
      public override bool Initialize(Request_c request, int index){ return false; }
      public override bool Apply(Request_c request, int index){ return false; }
      public override bool CreateFeature(Request_c request, int index){ return false;}

      public bool IsActive
      {
          get
          {
              return m_isActive;
          }
          set
          {
              m_isActive = value;
          }
      }
    }
  }
}
