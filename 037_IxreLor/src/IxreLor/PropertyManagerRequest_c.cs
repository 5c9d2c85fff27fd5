/*
 * Holds window state in a packet: a maximized flag, top, left, width and height as unitless
 * doubles, and a test log path. InitializePacket builds a root packet, which creates the main
 * packet and initializes it for index 0. The request returns false from FinishCreation, and both
 * cancel methods do nothing. The packet's Validate, Initialize and Apply succeed without reading
 * the request and CreateFeature returns false, so the stored values change only through the
 * property setters.
 */
using System;

namespace IxreLor
{
	public class PropertyManagerRequest_c : FeatureRequestBase
	{
        public PropertyManagerRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(coreComp, coreFeat) { }
        public PropertyManagerRequest_c(CoreComponent_c coreComp)  : base(coreComp) { }
        /// <summary>
        /// FinishCreation always returns false, whatever packet it is given.
        /// </summary>
        public override bool FinishCreation(DataPacket_c packet) { return false; }
        
		public override DataPacket_c InitializePacket()
		{
			PropertyManagerRequest_c.RootPropertyManagerPacket_c rootPropertyManagerPacket = new PropertyManagerRequest_c.RootPropertyManagerPacket_c();
			rootPropertyManagerPacket.Initialize(this, 0);
			return rootPropertyManagerPacket;
		}

        /// <summary>
        /// Both cancel paths are empty, so cancelling leaves every packet value as it was.
        /// </summary>
        public override void CancelCreation(DataPacket_c packet, bool rebuild) { }

        public override void CancelEdit(){ }

        [Serializable]
        public new class RootPropertyManagerPacket_c : RootDataPacket_c
        {
            public override bool Initialize(Request_c request, int index)
            {
                // A request of another type becomes null here and is passed on unchanged; the main
                // packet's Initialize ignores it.
                PropertyManagerRequest_c propertyManagerRequest_c = request as PropertyManagerRequest_c;
				this.ActivePacket = new PropertyManagerRequest_c.PropertyManagerPacket_c();
				this.ActivePacket.Initialize(propertyManagerRequest_c, index);
                // Keeps the root packet reachable until its active packet has been set up.
                GC.KeepAlive(this);
                return true;
            }
        }

        public class PropertyManagerPacket_c : MainDataPacket_c
        {
			private bool m_bMaximized;
			private double m_WindowTop;
			private double m_WindowLeft;
			private double m_WindowWidth;
			private double m_WindowHeight;
			/// <summary>
			/// The constructor does not set this field, so TestLogPath stays null until a caller
			/// assigns it.
			/// </summary>
			private string m_TestLogPath;

            /// <summary>
            /// The defaults describe a 600 by 480 window at top 50 and left 50 that is not
            /// maximized.
            /// </summary>
            public PropertyManagerPacket_c()
            {
				m_bMaximized = false;
				m_WindowTop = 50.0;
				m_WindowLeft = 50.0;
				m_WindowWidth = 600.0;
				m_WindowHeight = 480.0;
            }

            public override bool Validate(Request_c request){ return true; }

            public override bool Initialize(Request_c request, int index){ return true; }
           
            public override bool Apply(Request_c request, int index){ return true; }

            /// <summary>
            /// CreateFeature returns false, so this packet never creates a feature.
            /// </summary>
            public override bool CreateFeature(Request_c request, int index){ return false;}

            public bool Maximized
            {
                get
                {
                    return m_bMaximized;
                }
                set
                {
                    m_bMaximized = value;
                }
            }

			/// <summary>
			/// The attribute carries 0.0, 10000.0 and 0.01 as metadata. The setter stores any value
			/// unchanged, so those numbers are applied, if at all, only by code that reads the
			/// attribute.
			/// </summary>
			[NoUnitsDoubleAttr(0.0, 10000.0, 0.01)]			
            public double WindowTop
            {
                get
                {
                    return m_WindowTop;
                }
                set
                {
                    m_WindowTop = value;
                }
            }

			[NoUnitsDoubleAttr(0.0, 10000.0, 0.01)]
			public double WindowLeft
            {
                get
                {
                    return m_WindowLeft;
                }
                set
                {
                    m_WindowLeft = value;
                }
            }

			[NoUnitsDoubleAttr(0.0, 10000.0, 0.01)]
			public double WindowWidth
            {
                get
                {
                    return m_WindowWidth;
                }
                set
                {
                    m_WindowWidth = value;
                }
            }

			[NoUnitsDoubleAttr(0.0, 10000.0, 0.01)]
			public double WindowHeight
            {
                get
                {
                    return m_WindowHeight;
                }
                set
                {
                    m_WindowHeight = value;
                }
            }

			/// <summary>
			/// Unlike the geometry properties, this string has no attribute and may be null.
			/// </summary>
			public string TestLogPath
			{
				get
				{
					return m_TestLogPath;
				}
				set
				{
					m_TestLogPath = value;
				}
			}
        }
    }
}
