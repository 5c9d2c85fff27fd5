/*
 * Lazily created singletons share one loader. The driver and the application holder each register
 * with the loader on first access and unregister when disposed. The loader keeps the list of
 * connected clients and calls Unload once the last one disconnects, or clears the list and unloads
 * when it is disposed. A proxy keeps a dispatch pointer that is cleared through Detach on an
 * explicit Dispose, and tbcAddin stores the settings of one add-in registration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Collections;
namespace sldtoolboxconfigureaddin
{
public partial class tbcSwBrowserDllPdmDriver : IDisposable, ISwBrowserDllClient
{
unsafe IToolBoxApplicationInternal* m_pApplicationInternal ;
/// <summary>
/// Shared instance; it stays null until the first GetInstance call.
/// </summary>
static tbcSwBrowserDllPdmDriver m_pInstance  = null ;
public static  tbcSwBrowserDllPdmDriver GetInstance ( )
{
if ( m_pInstance  == null )
{
// The field is set before the instance is handed to the loader, whose own GetInstance creates and
// loads the loader on its first use.
m_pInstance  = new tbcSwBrowserDllPdmDriver ( )  ;
tbcSwBrowserDllLoader. GetInstance ( )  . ConnectClient ( m_pInstance  )  ;
}
return m_pInstance ;
}
   //constructor is hidden so client cannot create instances
tbcSwBrowserDllPdmDriver (   )
{
}
unsafe void DisconnectFromLoader ( )
{
// A driver that never obtained an interface pointer does not call the loader, so the loader's
// client list is left as it is.
if ( m_pApplicationInternal  != null  )
{
tbcSwBrowserDllLoader. GetInstance ( )  . DisconnectClient ( m_pInstance  )  ;
}
GC.KeepAlive(this);
}
[HandleProcessCorruptedStateExceptions ]
protected  virtual  void Dispose ( [MarshalAs(UnmanagedType.U1 )]  bool disposing )
{
// Only an explicit Dispose disconnects; the false path does nothing.
if ( disposing )
{
DisconnectFromLoader ( )  ;
}
}
public  void Dispose ( )
{
Dispose ( true )  ;
GC.SuppressFinalize(this);
GC.KeepAlive(this);
}
}
public partial class tbcSwBrowserDllApplicationHolder : IDisposable, ISwBrowserDllClient
{
unsafe ToolboxBrowser.IApplication* m_pApplication ;
static tbcSwBrowserDllApplicationHolder m_pInstance  = null ;
public static  tbcSwBrowserDllApplicationHolder GetInstance ( )
{
if ( m_pInstance  == null )
{
m_pInstance  = new tbcSwBrowserDllApplicationHolder ( )  ;
tbcSwBrowserDllLoader. GetInstance ( )  . ConnectClient ( m_pInstance  )  ;
}
return m_pInstance ;
}
   //constructor is hidden so client cannot create instances
tbcSwBrowserDllApplicationHolder (   )
{
}
unsafe void DisconnectFromLoader ( )
{
if ( m_pApplication  != null  )
{
tbcSwBrowserDllLoader. GetInstance ( )  . DisconnectClient ( m_pInstance  )  ;
}
GC.KeepAlive(this);
}
/// <summary>
/// Returns the stored pointer without any check, so callers get null until it is set.
/// </summary>
public unsafe   ToolboxBrowser.IApplication* Application 
{
get
{
return m_pApplication ;
}
}
[HandleProcessCorruptedStateExceptions ]
protected  virtual  void Dispose ( [MarshalAs(UnmanagedType.U1 )]  bool disposing )
{
if ( disposing )
{
DisconnectFromLoader ( )  ;
}
}
public  void Dispose ( )
{
Dispose ( true )  ;
GC.SuppressFinalize(this);
GC.KeepAlive(this);
}
}
public partial class tbcSwBrowserDllLoader : IDisposable
{
unsafe HINSTANCE__* m_hmodule ;
bool m_bLoaded ;
/// <summary>
/// Holds the clients that are currently connected; Unload runs when this list becomes empty.
/// </summary>
System.Collections.ArrayList  m_dllclients  ;
//hide the constructor so that the client cannot access it
unsafe tbcSwBrowserDllLoader (   )
{
m_hmodule  = null ;
m_bLoaded  = false  ;
m_dllclients  = new System.Collections.ArrayList  (   )  ;
}
static tbcSwBrowserDllLoader m_pInstance  = null ;
void ReleaseClients ( )
{
// Clears every client without calling Detach on it, unlike DisconnectClient, and then unloads.
m_dllclients  . RemoveRange ( 0 , m_dllclients  . Count )  ;
Unload ( )  ;
}
/// <summary>
/// Same steps as ReleaseClients; this one is used when Dispose runs with disposing false.
/// </summary>
void ReleaseClientsOnFinalize ( )
{
m_dllclients  . RemoveRange ( 0 , m_dllclients  . Count )  ;
Unload ( )  ;
}
internal static  tbcSwBrowserDllLoader GetInstance ( )
{
if ( m_pInstance  == null )
{
m_pInstance  = new tbcSwBrowserDllLoader ( )  ;
// Load runs once, right after construction, because the field is only null on the first call.
m_pInstance  . Load ( )  ;
}
return m_pInstance ;
}
[return: MarshalAs(UnmanagedType.U1 )]
internal  bool DisconnectClient ( ISwBrowserDllClient client )
{
//remove the client
if ( client != null && m_dllclients  . Contains ( client )  )
{
m_dllclients  . Remove ( client )  ;
client. Detach ( )  ;
}
if ( m_dllclients  . Count  == 0  )
{
Unload ( )  ;
}
// Returns true even when the client was not found.
return true ;
}
[HandleProcessCorruptedStateExceptions ]
protected  virtual  void Dispose ( [MarshalAs(UnmanagedType.U1 )]  bool disposing )
{
if ( disposing )
{
ReleaseClients ( )  ;
}
else
{
ReleaseClientsOnFinalize ( )  ;
}
}
public  void Dispose ( )
{
Dispose ( true )  ;
GC.SuppressFinalize(this);
GC.KeepAlive(this);
}
}
// Class to wrap the IToolboxConfiguratorApp interface, instantiate it and 
// ensure it is released
public partial class tbcToolboxConfiguratorAppProxy : IDisposable
{
/// <summary>
/// The constructor only sets this to null.
/// </summary>
unsafe IDispatch* m_appcoclass ;
public unsafe   IDispatch* AppDispatch 
{
get
{
return m_appcoclass ;
}
}
public unsafe   tbcToolboxConfiguratorAppProxy (   )
{
m_appcoclass  = null ;
}
protected  virtual  void Dispose ( [MarshalAs(UnmanagedType.U1 )]  bool disposing )
{
if ( disposing )
{
// Detach runs only on an explicit Dispose; there is no finalizer path here.
Detach ( )  ;
}
}
public  void Dispose ( )
{
Dispose ( true )  ;
GC.SuppressFinalize(this);
GC.KeepAlive ( this ) ;
}
}
// class for adding toolbox configuration mechanism to SolidWorks
public class tbcAddin : IDisposable
{
int m_cookie ;
Guid m_clsid ;
string m_title ;
string m_description ;
unsafe IToolboxConfiguratorAddin* m_pAddin ;
bool m_loadatstartup ;
   //constructor is hidden so client cannot create instances
tbcAddin (   )
{
}
/// <summary>
/// Stores the settings as given, and the add-in pointer starts out null.
/// </summary>
public unsafe   tbcAddin ( int cookie , Guid clsid , string title , string description , [MarshalAs(UnmanagedType.U1 )] bool loadatstartup )
{
m_cookie  = cookie ;
m_clsid  = clsid ;
m_title  = title ;
m_description  = description ;
m_loadatstartup  = loadatstartup ;
m_pAddin  = null ;
}
/// <summary>
/// The method has no body, so Dispose only calls it and suppresses finalization.
/// </summary>
protected  virtual  void Dispose ( [MarshalAs(UnmanagedType.U1 )]  bool disposing )
{
}
public  void Dispose ( )
{
Dispose ( true )  ;
GC.SuppressFinalize(this);
GC.KeepAlive(this);
}
}
}
