/*
 * Carries a native configuration manager pointer. Each read of Configs creates a new ConfigList
 * and has the manager fill its native list with all configuration types, passing 1 as the last
 * argument.
 */
using IxreLor;
namespace IxreLor
{
    public struct ConfigMgr_s
    {
        public unsafe moConfigurationMgr_c *m_configMgr;
        

        public unsafe moConfigurationMgr_c *op_MemberSelection()
        {
            return m_configMgr;
        }

        public unsafe ConfigList Configs
        {
            get
            {
                ConfigList retval = new ConfigList();
                moConfigurationMgr_c *configurationMgr_c = m_configMgr;
                suObList *obList = retval.ObList;
                configurationMgr_c->getConfigs(obList, IncludeConfigTypes_e.All, 1);
                return retval;
            }
        }
    }
}
