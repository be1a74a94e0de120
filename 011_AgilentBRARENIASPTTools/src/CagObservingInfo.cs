/*
 * Holds a model through a weak reference for an observer's watch list, so the entry never keeps
 * the model alive; Model returns null after collection.
 */
using System;

namespace Agilent.BRARENIA.SPT.Tools
{

    internal class CagObservingInfo
    {
        private WeakReference m_Model = null;

        public CagObservingInfo(CagModelBase Model_p)
        {
            m_Model = new WeakReference(Model_p);
        }

        public CagModelBase Model
        {
            get
            {
                CagModelBase BuddyModel = m_Model.Target as CagModelBase;

                return BuddyModel;
            }
        }
    }
} 
