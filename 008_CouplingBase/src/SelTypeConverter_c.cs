using OperationBase;
using CmdInterface;
using IxreLor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CouplingBase
{
    // A Class containing map of the form SelType --> Wrapper_Factory
    internal class FactoryDictionary_c :
        Dictionary<Type, WrapperFactory_c> { }//end class FactoryDictionary_c: Dictionary<Type, WrapperFactory_c>

    // Maps each CoreWrapper_w type to the factory that produces it, and keeps
    // the set of factories that are current for the running operation.
    unsafe public class SelTypeConverter_c
    {
        /// <summary>
        /// Builds the full map by reflection: every concrete WrapperFactory_c subclass in the
        /// factory assembly is created through its parameterless constructor.
        /// </summary>
        public SelTypeConverter_c()
        {
            //
            // Load the factories for the types of Wrappers.
            //
            m_currentFactories = new FactoryDictionary_c();
            m_typeFactories = new FactoryDictionary_c();

            // No duplicates for currentFactories.  

            //
            // Now load them in.
            //
            System.Type[] availableTypes = typeof(WrapperFactory_c).Assembly.GetTypes();
            foreach (System.Type t in availableTypes)
            {
                if (t.IsSubclassOf(typeof(WrapperFactory_c)) && !t.IsAbstract)
                {
                    //
                    // Load this into the dictionary of Wrapper Factories.
                    //
                    WrapperFactory_c theFactory = (WrapperFactory_c)Activator.CreateInstance(t);
                    // Two factories for one wrapper type stop construction, so each wrapper type
                    // has exactly one factory.
                    if (m_typeFactories.ContainsKey(theFactory.WrapperType))
                    {
                        string wrapperName = theFactory.WrapperType.ToString();
                        string factoryAlreadyThere = m_typeFactories[theFactory.WrapperType].ToString();
                        throw new System.ApplicationException(String.Format("Already have factory {0} for Wrapper type {1}", factoryAlreadyThere, wrapperName));
                    }
                    m_typeFactories[theFactory.WrapperType] = theFactory;
                }// end if
            }// end foreach

           
            // -------------------

            //
            // Add any IxreLor wrappers that don't have a factory (always must be the case since
            // OperationBase project can't see derived classes from it that are in DocumentCmd
            //
            System.Type[] coreWrappers = typeof(CoreWrapper_w).Assembly.GetTypes();
            foreach (System.Type refCwType in coreWrappers)
            {
                // Every concrete core wrapper must have a factory, or construction fails at
                // startup rather than at selection time.
                if (refCwType.IsSubclassOf(typeof(CoreWrapper_w)) && !refCwType.IsAbstract)
                {
                    if (!m_typeFactories.ContainsKey(refCwType))
                    {
                        // no factory for core wrapper  --  must provide one and recompile
                        string wrapperName = refCwType.ToString();
                        throw new System.ApplicationException(String.Format("No factory for wrapper {0}",
                        wrapperName));
                    } // end if
                } // end if
            } // end foreach

           
            // -------------------
            GC.KeepAlive(this);
        } //end SelTypeConverter_c constructor

        // -------------------

        public uoSelectType_c* UoSelectType(System.Type type)
        {
            // Only wrapper types added since the last Clear are found; a registered but not added
            // type still throws.
            if (m_currentFactories.ContainsKey(type))
            {
                uoSelectType_c* ret = m_currentFactories[type].UoSelectType;
               
                GC.KeepAlive(this);
                return ret;
            }//end if
            string key = type.ToString();
            throw new System.ApplicationException(String.Format("Asked for sel type of unregistered type: {0}",
            key));
        }//end UoSelectType

        // -------------------
        //
        //  Get the factory for this type from the current factories.
        //

        /// <summary>
        /// The wrapper type of the first current factory whose select types take the entity hit;
        /// null when none does.
        /// </summary>
        public System.Type SelType(moEntityHit_c* hit)
        {
            foreach (WrapperFactory_c factory in m_currentFactories.Values)
            {
                if (moEntityHit_c.IsOfSelectType(hit, factory.UoSelectType))
                    return factory.WrapperType;
            }
            return null;
        }//end SelType

        public WrapperFactory_c Factory(System.Type t)
        {
            if (m_currentFactories.ContainsKey(t))
            {
                return m_currentFactories[t];
            }//end if
            string factoryName = t.ToString();
            throw new System.ApplicationException(String.Format("No factory for type: {0}",
            factoryName));
        }//end Factory

        // -------------------

        public WrapperFactory_c AllFactories(System.Type t)
        {
            // Looks in the full registry, ignoring which factories are current.
            if (m_typeFactories.ContainsKey(t))
            {
                return m_typeFactories[t];
            }
            string factoryName = t.ToString();
            throw new System.ApplicationException(String.Format("No factory for type: {0}",
            factoryName));
        }//end AllFactories

        //
        // Clear all current factories, used for launching an operation.
        //
        public void Clear()
        {
            // Empties only the current set; the full registry stays for later Add calls.
            m_currentFactories.Clear();
            GC.KeepAlive(this);
        }//end Clear

        //
        //  Add the factory of the given type to the current factories.
        //
        public void Add(System.Type t)
        {
            // Adding a type twice does nothing; an unregistered type throws.
            if (m_currentFactories.ContainsKey(t))
            {
                // already there
            }
            else
            {
                if (!m_typeFactories.ContainsKey(t))
                {
                    string tString = t.ToString();
                    throw new System.ApplicationException(String.Format("There is no factory for Wrapper type {0}",
                    tString));
                } // end if

                m_currentFactories[t] = m_typeFactories[t];
            } // end if
            GC.KeepAlive(this);
        }//end void Add
        // -------------------
        //
        // Accessor methods -- public
        //
        public ISelectionsInterface RunningObject
        {
            set
            {
                m_runningUiObj = value;
            }//end set
            get
            {
                return m_runningUiObj;
            }//end get
        }//end

        // -------------------
        //
        // Data -- private
        //
        ISelectionsInterface m_runningUiObj;

        FactoryDictionary_c m_currentFactories;
        FactoryDictionary_c m_typeFactories;
    }//end SelTypeConverter_c
}// end CouplingBase
