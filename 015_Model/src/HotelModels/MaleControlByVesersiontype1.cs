/*
 * Holds a set of on/off switches for other code to read or change, grouped as male fields,
 * MenuItems fields, InterFace fields and one ChildItems flag. Each switch is a field with a
 * matching property that only reads or writes it, so assigning either has the same effect. The
 * constructor turns almost every switch on, but two keep the bool default of false. The class has
 * no base type and raises no change notifications, so a reader sees whatever value is stored when
 * it reads.
 */
namespace Model.HotelModels
{
    public class MaleControlByVesersiontype1
    {
        /// <summary>
        /// First group of switches; the constructor sets all fourteen of them true.
        /// </summary>
        public bool _Qtmale;
        public bool _Htmale;
        public bool _Yxmale;
        public bool _Xfgmale;
        public bool _Zcmale;
        public bool _Cwmale;
        public bool _Fwmale;
        public bool _Kcmale;
        public bool _Ls_Jdmale;
        public bool _Ls_Hymale;
        public bool _Ls_Xydwmale;
        public bool _Ls_Bbzxmale;
        public bool _Ls_Ydglmale;
        public bool _Ls_Ksglmale;

        /// <summary>
        /// Menu-level switches; the constructor sets each of these true except _SPMenuItems, which
        /// stays false until something assigns it.
        /// </summary>
        public bool _YdMenuItems;
        public bool _RzMenuItems;
        public bool _DdMenuItems;
        public bool _ZwMenuItems;
        public bool _HyMenuItems;
        public bool _DwMenuItems;
        public bool _ZjMenuItems;
        public bool _JbMenuItems;
        public bool _KrMenuItems;
        public bool _FjMenuItems;
        public bool _BbMenuItems;
        public bool _JdMenuItems;
        public bool _QyMenuItems;
        public bool _XydwMenuItems;
        public bool _XtMenuItems;
        public bool _SPMenuItems;
        public bool _KcMenuItems;
        public bool _SzMenuItems;
        public bool _BgMenuItems;
        public bool _YxMenuItems;
        public bool _CrkMenuItems;
        public bool _ZhMenuItems;
        public bool _CxMenuItems;
        public bool _MbMenuItems;
        public bool _YwMenuItems;

        /// <summary>
        /// _YxglzqInterFace is the one switch in this group the constructor never assigns, so a new
        /// instance reports it false while the other three read true.
        /// </summary>
        public bool _ZwzqInterFace;
        public bool _BaseMarketingInterFace;
        public bool _DhjfInterFace;
        public bool _YxglzqInterFace;

        public bool _ZffsChildItems;

        /// <summary>
        /// Private, unlike every other switch here, so the DHMenuItems property is the only way
        /// outside code can read or change it.
        /// </summary>
        private bool _DHMenuItems;

        /// <summary>
        /// Sets every switch true except _SPMenuItems and _YxglzqInterFace. The assignments don't
        /// follow declaration order, so check the field list when adding or removing a switch here.
        /// </summary>
        public MaleControlByVesersiontype1()
        {
            _Qtmale = true;
            _Htmale = true;
            _Yxmale = true;
            _Xfgmale = true;
            _Zcmale = true;
            _Cwmale = true;
            _Fwmale = true;
            _Kcmale = true;
            _Ls_Jdmale = true;
            _Ls_Hymale = true;
            _Ls_Xydwmale = true;
            _Ls_Bbzxmale = true;
            _Ls_Ydglmale = true;
            _Ls_Ksglmale = true;
            _YdMenuItems = true;
            _RzMenuItems = true;
            _DdMenuItems = true;
            _ZwMenuItems = true;
            _HyMenuItems = true;
            _DwMenuItems = true;
            _ZjMenuItems = true;
            _JbMenuItems = true;
            _KrMenuItems = true;
            _FjMenuItems = true;
            _BbMenuItems = true;
            _KcMenuItems = true;
            _SzMenuItems = true;
            _BgMenuItems = true;
            _YxMenuItems = true;
            _CrkMenuItems = true;
            _ZhMenuItems = true;
            _CxMenuItems = true;
            _MbMenuItems = true;
            _YwMenuItems = true;
            _JdMenuItems = true;
            _QyMenuItems = true;
            _XydwMenuItems = true;
            _XtMenuItems = true;
            _ZffsChildItems = true;
            _ZwzqInterFace = true;
            _DhjfInterFace = true;
            _BaseMarketingInterFace = true;
            _DHMenuItems = true;
        }

        /// <summary>
        /// Each property below is a plain pass-through to its field, with no validation, no side
        /// effect and no notification.
        /// </summary>
        public bool Qtmale
        {
            get { return _Qtmale; }
            set { _Qtmale = value; }
        }

        public bool Htmale
        {
            get { return _Htmale; }
            set { _Htmale = value; }
        }

        /// <summary>
        /// Named Yxmal but backed by _Yxmale, so callers must use this exact spelling to reach that
        /// field through a property.
        /// </summary>
        public bool Yxmal
        {
            get { return _Yxmale; }
            set { _Yxmale = value; }
        }

        public bool Xfgmale
        {
            get { return _Xfgmale; }
            set { _Xfgmale = value; }
        }

        public bool Zcmale
        {
            get { return _Zcmale; }
            set { _Zcmale = value; }
        }

        public bool Cwmale
        {
            get { return _Cwmale; }
            set { _Cwmale = value; }
        }

        public bool Fwmale
        {
            get { return _Fwmale; }
            set { _Fwmale = value; }
        }

        public bool Kcmale
        {
            get { return _Kcmale; }
            set { _Kcmale = value; }
        }
        /// <summary>
        /// The Ls_ properties wrap the six Ls_ fields one to one, and each starts true.
        /// </summary>
        public bool Ls_Jdmale
        {
            get { return _Ls_Jdmale; }
            set { _Ls_Jdmale = value; }
        }
        public bool Ls_Hymale
        {
            get { return _Ls_Hymale; }
            set { _Ls_Hymale = value; }
        }
        public bool Ls_Xydwmale
        {
            get { return _Ls_Xydwmale; }
            set { _Ls_Xydwmale = value; }
        }
        public bool Ls_Bbzxmale
        {
            get { return _Ls_Bbzxmale; }
            set { _Ls_Bbzxmale = value; }
        }
        public bool Ls_Ydglmale
        {
            get { return _Ls_Ydglmale; }
            set { _Ls_Ydglmale = value; }
        }
        public bool Ls_Ksglmale
        {
            get { return _Ls_Ksglmale; }
            set { _Ls_Ksglmale = value; }
        }

       //菜单级权限
        public bool YdMenuItems
        {
            get { return _YdMenuItems; }
            set { _YdMenuItems = value; }
        }
        public bool RzMenuItems
        {
            get { return _RzMenuItems; }
            set { _RzMenuItems = value; }
        }
        public bool DdMenuItems
        {
            get { return _DdMenuItems; }
            set { _DdMenuItems = value; }
        }
        public bool ZwMenuItems
        {
            get { return _ZwMenuItems; }
            set { _ZwMenuItems = value; }
        }
        public bool HyMenuItems
        {
            get { return _HyMenuItems; }
            set { _HyMenuItems = value; }
        }
        public bool DwMenuItems
        {
            get { return _DwMenuItems; }
            set { _DwMenuItems = value; }
        }
        public bool ZjMenuItems
        {
            get { return _ZjMenuItems; }
            set { _ZjMenuItems = value; }
        }
        public bool KrMenuItems
        {
            get { return _KrMenuItems; }
            set { _KrMenuItems = value; }
        }
        public bool FjMenuItems
        {
            get { return _FjMenuItems; }
            set { _FjMenuItems = value; }
        }
        public bool BbMenuItems
        {
            get { return _BbMenuItems; }
            set { _BbMenuItems = value; }
        }
        public bool JdMenuItems
        {
            get { return _JdMenuItems; }
            set { _JdMenuItems = value; }
        }
        public bool QyMenuItems
        {
            get { return _QyMenuItems; }
            set { _QyMenuItems = value; }
        }
        public bool XydwMenuItems
        {
            get { return _XydwMenuItems; }
            set { _XydwMenuItems = value; }
        }
        public bool XtMenuItems
        {
            get { return _XtMenuItems; }
            set { _XtMenuItems = value; }
        }
        /// <summary>
        /// Reads false on a new instance because the constructor never assigns _SPMenuItems.
        /// </summary>
        public bool SPMenuItems
        {
            get { return _SPMenuItems; }
            set { _SPMenuItems = value; }
        }
        /// <summary>
        /// The only accessor for the private _DHMenuItems field, which starts true.
        /// </summary>
        public bool DHMenuItems
        {
            get { return _DHMenuItems; }
            set { _DHMenuItems = value; }
        }
        public bool ZhMenuItems
        {
            get { return _ZhMenuItems; }
            set { _ZhMenuItems = value; }
        }
        public bool CxMenuItems
        {
            get { return _CxMenuItems; }
            set { _CxMenuItems = value; }
        }
        public bool MbMenuItems
        {
            get { return _MbMenuItems; }
            set { _MbMenuItems = value; }
        }
        public bool YwMenuItems
        {
            get { return _YwMenuItems; }
            set { _YwMenuItems = value; }
        }
        /// <summary>
        /// Wraps _YxMenuItems, a separate switch from _Yxmale behind Yxmal; changing one leaves the
        /// other as it was.
        /// </summary>
        public bool YxMenuItems
        {
            get { return _YxMenuItems; }
            set { _YxMenuItems = value; }
        }
        public bool KcMenuItems
        {
            get { return _KcMenuItems; }
            set { _KcMenuItems = value; }
        }
        public bool SzMenuItems
        {
            get { return _SzMenuItems; }
            set { _SzMenuItems = value; }
        }
        public bool BgMenuItems
        {
            get { return _BgMenuItems; }
            set { _BgMenuItems = value; }
        }
        public bool CrkMenuItems
        {
            get { return _CrkMenuItems; }
            set { _CrkMenuItems = value; }
        }

        public bool ZwzqInterFace
        {
            get { return _ZwzqInterFace; }
            set { _ZwzqInterFace = value; }
        }

        public bool BaseMarketingInterFace
        {
            get { return _BaseMarketingInterFace; }
            set { _BaseMarketingInterFace = value; }
        }

        public bool DhjfInterFace
        {
            get { return _DhjfInterFace; }
            set { _DhjfInterFace = value; }
        }

        /// <summary>
        /// Reads false on a new instance because the constructor skips _YxglzqInterFace.
        /// </summary>
        public bool YxglzqInterFace
        {
            get { return _YxglzqInterFace; }
            set { _YxglzqInterFace = value; }
        }

        /// <summary>
        /// Wraps _ZffsChildItems, which the constructor sets true.
        /// </summary>
        public bool ZffsChildItems
        {
            get { return _ZffsChildItems; }
            set { _ZffsChildItems = value; }
        }

    }
}
