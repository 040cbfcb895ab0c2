using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace welnoTec.mdSINGLEINSTANCE
{
    /// <summary>
    /// mdSINGLEINSTANCE provides functionality for the enforcement of applications to have a single instance running.
    /// </summary>
    /// <remarks>mdSINGLEINSTANCE uses Windows Mutex Objects to enforce a single instance. It attempts to determine the mutex name from the calling assemblies attributes, but you can specify by using an additional constructor</remarks>
    public class mdSINGLEINSTANCE
    {
        #region private variables
        private int m_Mutex = 0;
        #endregion
        
        #region api declarations
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern Int32 CreateMutexA(Int32 mutexAttr, Int32 initialOwner, string mutexName);

        [DllImport("kernel32.dll")]
        private static extern Int32 CloseHandle(Int32 handle);

        [DllImport("kernel32.dll")]
        private static extern Int32 GetLastError();
        #endregion

        #region constructors
        /// <summary>
        /// Creates a instance of the mdSINGLEINSTANCE class, defaulting the mutex name to an amalgamation
        /// of the applications attributes
        /// </summary>
        /// <remarks>No mutex is created if there are no suitable assembly attributes available</remarks>
        /// <remarks>The order of precedence is ProductName, then Title</remarks>
        public mdSINGLEINSTANCE()
        {
            string mutexName = string.Empty;
            System.Reflection.Assembly assemblyInfo = System.Reflection.Assembly.GetCallingAssembly();

            initFromAssembly(assemblyInfo);
            // Product name takes precedence over title. If both are empty no mutex is made and
            // IsFirstInstance stays true.
            if (m_Product.Length > 0)
            {                
                mutexName = m_Product;
            }
            else if (m_Title.Length > 0)
            {
                mutexName = m_Title;
            }
            
            if (mutexName.Length > 0)
                initMutex(mutexName);

            
        }
       
        /// <summary>
        /// Creates a instance of the mdSINGLEINSTANCE class, the mutex being attached to the supplied application name
        /// </summary>
        public mdSINGLEINSTANCE(string name)
        {
            System.Reflection.Assembly props = System.Reflection.Assembly.GetCallingAssembly();
            initFromAssembly(props);
            // The given name is used as is, even when empty. The assembly attributes are read but
            // do not affect the name.
            initMutex(name);            
        }

        /// <summary>
        /// Quits the mdSINGLEINSTANCE class
        /// </summary>
        ~mdSINGLEINSTANCE()
        {
            // Finalization closes the handle if Quit was never called. Until then, later copies
            // still see a running instance.
            Quit();
        }    
        #endregion

        #region public functions
        /// <summary>
        /// Close any open handles housed by the mdSINGLEINSTANCE class.
        /// </summary>
        public void Quit()
        {
            // Zero means no handle is held. Resetting it makes repeat calls do nothing.
            if (m_Mutex != 0)
            {
                CloseHandle(m_Mutex);
                m_Mutex = 0;
            }
        }    

        #endregion

        #region public properties
        /// <summary>
        /// Check to see if this instance is the only instance running
        /// </summary>
        public bool IsFirstInstance
        {
            get
            {
                // Fixed when the constructor ran; it is not rechecked.
                return isFirst;
            }
        }
        #endregion

        #region private functions
        private void initMutex(string sName)
        {
            // The name is the decoded prefix followed by the given name, cut to 254 characters, so
            // two names that agree in their first 254 characters share one mutex.
            string mName = KeyedTextDecoder.DecodeText() + sName;
            if (mName.Length > 254)
                mName = mName.Substring(0, 254);

            // The mutex is created unowned. Only the existence of the named object marks a running
            // copy, so no wait or release is ever needed.
            int mutexHandle = CreateMutexA(0, 0, mName);
            if (mutexHandle != 0)
            {
                // When the name already exists, CreateMutexA still returns a handle to that
                // object, and the last error, kept by the runtime right after the call, is 183.
                // The later copy closes its handle so it does not keep the object alive.
                if (Marshal.GetLastWin32Error() == ERROR_ALREADY_EXISTS )
                {
                    isFirst = false;
                    CloseHandle(mutexHandle);
                }
                else
                {
                    isFirst = true;
                    // The first copy keeps its handle open, which keeps the named mutex alive
                    // until Quit or finalization.
                    m_Mutex = mutexHandle;
                }
            }
            else
            {
                // A failed create is treated as first, so an error never blocks startup.
                isFirst = true;  //error creating mutex, assume process is first instance
            }
        }

        private void initFromAssembly(System.Reflection.Assembly info)
        {
            object[] attributes = info.GetCustomAttributes(false);
            foreach (object att in attributes)
            {
                // Exact type comparison, so derived attribute types are ignored. If an attribute
                // appears more than once, the last one wins.
                if (att.GetType() == typeof(System.Reflection.AssemblyProductAttribute))
                    m_Product = ((System.Reflection.AssemblyProductAttribute)att).Product;
                if (att.GetType() == typeof(System.Reflection.AssemblyTitleAttribute))
                    m_Title = ((System.Reflection.AssemblyTitleAttribute)att).Title;
                if (att.GetType() == typeof(System.Reflection.AssemblyVersionAttribute))
                    m_Version = ((System.Reflection.AssemblyVersionAttribute)att).Version;
                if (att.GetType() == typeof(System.Reflection.AssemblyCompanyAttribute))
                    m_Company = ((System.Reflection.AssemblyCompanyAttribute)att).Company;
                if (att.GetType() == typeof(System.Reflection.AssemblyCopyrightAttribute))
                    m_Copyright = ((System.Reflection.AssemblyCopyrightAttribute)att).Copyright;
                if (att.GetType() == typeof(System.Reflection.AssemblyDescriptionAttribute))
                    m_Description = ((System.Reflection.AssemblyDescriptionAttribute)att).Description;
            }
        }
        
        private string m_Product = string.Empty;
        private string m_Title = string.Empty;
        private string m_Version = string.Empty;
        private string m_Company = string.Empty;
        private string m_Copyright = string.Empty;
        private string m_Description = string.Empty;
        private bool isFirst = true;
        private const int ERROR_ALREADY_EXISTS = 183;

        #endregion


    }

}
