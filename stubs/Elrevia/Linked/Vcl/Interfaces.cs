// Stand-in for the Delphi for .NET VCL (Classes, Graphics, HTTPApp, WebCntxt, SyncObjs units): the interfaces
// 001's classes implement, with the members 001 implements or calls. Compiled into 001: they name 001's types
// (TStream, TWebRequest, TWebResponse, ...).
using System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// This stub declares no members, unlike the VCL Classes interface, which has Modified and
    /// Notification.
    /// </summary>
    public interface IDesignerNotify
    {
    }

    public interface IInterfaceList
    {
        object Get([System.Runtime.InteropServices.InAttribute]int Index);
        int GetCapacity();
        int GetCount();
        void Put([System.Runtime.InteropServices.InAttribute]int Index, object Item);
        void SetCapacity([System.Runtime.InteropServices.InAttribute]int NewCapacity);
        void SetCount([System.Runtime.InteropServices.InAttribute]int NewCount);
    }

    public interface IWebRequestHandler
    {
        bool HandleRequest(TWebRequest Request, TWebResponse Response);
    }

    public interface IWebDispatcherAccess
    {
        TWebRequest Request();
        TWebResponse Response();
    }

    public interface IDesignCollection
    {
        string GetAttr(int Index);
        int GetAttrCount();
        string GetItemAttr(int Index, int ItemIndex);
    }

    public interface IChangeNotifier
    {
        void Changed();
    }

    public interface IStreamPersist
    {
        void LoadFromStream(TStream Stream);
        void SaveToStream(TStream Stream);
    }

    public interface IWebAppServices
    {
        void FinishContext();
        bool HandleRequest();
        void InitContext(TAbstractWebModuleList WebModuleList, TWebRequest Request, TWebResponse Response);
    }

    public interface IWebPageInfo
    {
    }

    public interface IMultiModuleSupport
    {
        void FinishContext();
        void InitContext(TWebRequest Request, TWebResponse Response);
    }

    public interface IWebEndUser
    {
        bool HasViewRights(string Rights);
    }

    public interface IProduceContentFrom
    {
        string ProduceContentFromStream(Elrevia.Vcl.TStream Stream);
        string ProduceContentFromString(string S);
    }

    public interface IDesignCollectionItem
    {
        System.MarshalByRefObject GetOwner();
    }

    /// <summary>
    /// This stub declares no members, unlike the SyncObjs interface, which has BeginRead, EndRead,
    /// BeginWrite and EndWrite.
    /// </summary>
    public interface IReadWriteSync
    {
    }

    public interface IWebExceptionHandler
    {
        void HandleException(System.Exception E, ref bool Handled);
    }

    public interface IGetAppDispatcher
    {
        System.ComponentModel.Component GetAppDispatcher();
    }

    public interface IProduceContent
    {
        string ProduceContent();
    }

    public interface ISetAppDispatcher
    {
        void SetAppDispatcher(System.ComponentModel.Component ADispatcher);
    }

    public interface IWebDispatchActions
    {
    }

    public interface IWebDispatch
    {
        bool Enabled { get; }
        TMask Mask { get; }
        TMethodType MethodType { get; }
        bool DispatchRequest(object Sender, TWebRequest Request, TWebResponse Response);
    }

}
