/*
 * Process-wide static event hub: each region pairs a delegate type, a public static event and a
 * static method that fires that event with the given arguments. Code that meets a condition, such
 * as a found module, search progress or a command response, calls the firing method. Every
 * subscribed handler then runs synchronously on the caller's thread, in subscription order. Each
 * firing method invokes its event without a null check, so at least one handler must be subscribed
 * first. Firing an event with no subscribers throws NullReferenceException.
 */
using System;

namespace LANNOTRA
{
#region Event handler
[Serializable]
public static class EventCenter
{
    #region Exception Event
    public delegate void ExceptionHandler(string exceptionSource, string msg);
    public static event ExceptionHandler ExceptionEvent;
    /// <summary>
    /// Forwards source and message unchanged to the ExceptionEvent handlers; if a handler throws,
    /// the exception propagates to the caller of Raise and later handlers do not run.
    /// </summary>
    public static void Raise(string exceptionSource, string message)
    {
        ExceptionEvent(exceptionSource, message);
    }
    #endregion
    #region IO Found Event
    public delegate void IOFoundEventHandler(CIO ioModule);
    public static event IOFoundEventHandler FindIOEvent;
    public static void FindIO(CIO io)
    {
        FindIOEvent(io);
    }
    #endregion
    #region Activate Event
    public delegate void FormActivatedHandler(string id, IntPtr handle);

    public static event FormActivatedHandler FormActivatedEvent;


    public static void ActivatedEvent(string id, IntPtr handle)
    {
        // The window handle is passed through as given; nothing here checks it.
        FormActivatedEvent(id, handle);
    }
    #endregion
    #region COM search event
    /// <summary>
    /// assign event handler
    /// </summary>
    public delegate void SearchingProgressHandler(SearchComportOption sOption, CIO io);

    public static event SearchingProgressHandler SearchingEvent;

    /// <summary>
    ///  COM search progress
    ///  invoker of SearchingProgressHandler
    /// </summary>
    /// <param name="sOption"></param>
    /// <param name="io"></param>
    public static void SearchProgress(SearchComportOption sOption, CIO io)
    {
        SearchingEvent(sOption, io);
    }
    #endregion
    #region Change address event
    public delegate void ChangeAddressHandler(CIO io);
    public static event ChangeAddressHandler updateAddressEvent;
    public static void UpdateAddress(CIO io)
    {
        updateAddressEvent(io);
    }
    #endregion

    #region Configuration dialog event
    public delegate void ConfigEventHandler(int grade, string title, string message);
    public static event ConfigEventHandler doConfigEvent;
    public static void ConfigEvent(int grade, string title, string message)
    {
        // The grade is an int passed through unchanged; no range is enforced here.
        doConfigEvent(grade, title, message);
    }
    #endregion
    #region File dialog event
    public delegate void UpdatedIOHandler(CIO io);
    public static event UpdatedIOHandler doUpdateIOEvent;
    public static void OnUpdateIOEvent(CIO io)
    {
        doUpdateIOEvent(io);
    }
    #endregion
    #region Data format update event
    public delegate void UpdateDataFormatHandler(CIO io, short format);
    public static event UpdateDataFormatHandler UpdateDataFormat;
    /// <summary>
    /// The format value is forwarded as a short with no validation.
    /// </summary>
    public static void OnUpdateFormat(CIO io, short format)
    {
        UpdateDataFormat(io, format);
    }
    #endregion
    #region Update message event
    public delegate void UpdatedMessageHandler(CIO io, string msg);
    public static event UpdatedMessageHandler doUpdateMessageEvent;
    public static void OnUpdateMessage(CIO io, string msg)
    {
        doUpdateMessageEvent(io, msg);
    }
    #endregion
    #region UDP Search event
    public delegate void SearchingUDPHandler(int cntIndex);
    public static event SearchingUDPHandler UDPSearchEvent;
    public static void UDPSearchProgess(int cntIndex)
    {
        // cntIndex is forwarded as given to UDPSearchEvent handlers.
        UDPSearchEvent(cntIndex);
    }
    #endregion
    #region Command response event
    public delegate void ForwardResponseHandler(CIO io, CmdDebug p);
    public static event ForwardResponseHandler ResponseEvent;
    public static void OnResponseEvent(CIO io, CmdDebug p)
    {
        // Handlers get the CmdDebug instance itself, so any field a handler sets, such as rec or
        // asciiRec, is what the caller sees afterwards.
        ResponseEvent(io, p);
    }
    #endregion
    #region Auto configuration event
    public delegate void AutoConfigEventHandler(short slot, AutoConfigStruct configStruct);
    public static event AutoConfigEventHandler AutoConfigEvent;
    public static void OnAutoConfig(short slot, AutoConfigStruct configStruct)
    {

        // Forwards the slot and the AutoConfigStruct instance; handlers that add to its lists
        // change the instance the caller holds.
        AutoConfigEvent(slot, configStruct);
    }
    #endregion
    #region Protocol changed event
    public delegate void ProtocolChangedHandler(int protocol);
    public static event ProtocolChangedHandler ProtocolChangedEvent;
    public static void OnProtocolChanged(int protocol)
    {
        ProtocolChangedEvent(protocol);
    }
    #endregion

    #region IO module configuration executing event
    public delegate void ForIOConfigEventHandler(CIO io, int grade, string title, string message);
    public static event ForIOConfigEventHandler doIOConfigEvent;
    public static void OnIOConfigEvent(CIO io, int grade, string title, string message)
    {
        doIOConfigEvent(io, grade, title, message);
    }
    #endregion

    #region IO module raised an exception event
    public delegate void ForIOExceptionHandler(CIO io, string exceptionSource, string msg);
    public static event ForIOExceptionHandler IOExceptionEvent;
    public static void OnIORaise(CIO io, string exceptionSource, string msg)
    {
        // Carries the module alongside the source and message, unlike Raise, which reports without
        // a module.
        IOExceptionEvent(io, exceptionSource, msg);
    }
    #endregion
    #region Backplane add com node
    public delegate void AddCOMNodeHandler(int port);
    public static event AddCOMNodeHandler OnAddCOMNodeEvent;
    public static void OnAddCOMNode(int port)
    {
        // The port number is forwarded unchanged to OnAddCOMNodeEvent handlers.
        OnAddCOMNodeEvent(port);
    }
    #endregion
}
#endregion
}
