/*
 * Holds one mobile terminal's record for display and converts it to and from the service's
 * mobileVO. The VO carries its optional dates, id and status with separate Specified flags. The
 * transformer maps a false flag to a null nullable on the DTO and maps a null back to a false
 * flag, so absence survives a round trip. CreatedDateExt and StatusExt are read-only display
 * strings derived from the stored values, and IsCheck holds a selection mark that neither
 * conversion touches.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfMasterDataService;
using System;

namespace BriviRen.Transformer.MobileDevice
{
    /// <summary>
    /// Properties are plain fields with no change notification, unlike the other DTOs here that
    /// derive from PropertyChangedBase.
    /// </summary>
    public class MobileDTO
    {
        private System.String _AppVersion;

        public System.String AppVersion
        {
            get { return _AppVersion; }
            set { _AppVersion = value; }
        }

        private System.Nullable<System.DateTime> _CreatedDate;

        public System.Nullable<System.DateTime> CreatedDate
        {
            get { return _CreatedDate; }
            set { _CreatedDate = value; }
        }
        private System.String _DbVersion;

        public System.String DbVersion
        {
            get { return _DbVersion; }
            set { _DbVersion = value; }
        }

        /// <summary>
        /// Imei is filled from, and written back to, the VO's emei member.
        /// </summary>
        private System.String _Imei;

        public System.String Imei
        {
            get { return _Imei; }
            set { _Imei = value; }
        }
        private System.Nullable<int> _MobileId;

        public System.Nullable<int> MobileId
        {
            get { return _MobileId; }
            set { _MobileId = value; }
        }

        private System.String _NextAppVersion;

        public System.String NextAppVersion
        {
            get { return _NextAppVersion; }
            set { _NextAppVersion = value; }
        }
        private System.String _NextDbVersion;

        public System.String NextDbVersion
        {
            get { return _NextDbVersion; }
            set { _NextDbVersion = value; }
        }

        private System.String _Note;

        public System.String Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        /// <summary>
        /// Password is copied unchanged in both directions by the transformer below.
        /// </summary>
        private System.String _Password;

        public System.String Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        private System.Nullable<int> _Status;

        public System.Nullable<int> Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private System.String _TerminalCode;

        public System.String TerminalCode
        {
            get { return _TerminalCode; }
            set { _TerminalCode = value; }
        }

        private System.Nullable<System.DateTime> _UpdateDate;

        public System.Nullable<System.DateTime> UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }
        /// <summary>
        /// Formats with the custom pattern dd/MM/yyyy in the current culture, where the slash is
        /// replaced by that culture's date separator. A null CreatedDate gives an empty string.
        /// </summary>
        public System.String CreatedDateExt
        {
            get 
            {
                if (CreatedDate.HasValue)
                    return CreatedDate.Value.ToString("dd/MM/yyyy");
                return System.String.Empty;
            }
        }
        public System.String StatusExt
        {
            get
            {
                // The status text comes from the Constants.DIC_STATUS lookup. An empty string is
                // returned both when Status is null and when its value has no entry, so a missing
                // key does not throw.
                if (Status.HasValue)
                    if (Constants.DIC_STATUS.ContainsKey(Status.Value))
                        return Constants.DIC_STATUS[Status.Value];
                return System.String.Empty;
            }
        }
        /// <summary>
        /// Neither conversion copies IsCheck, so it is false on a new DTO built from a VO.
        /// </summary>
        private bool _IsCheck;

        public bool IsCheck
        {
            get { return _IsCheck; }
            set { _IsCheck = value; }
        }
    }

    public static class MobileTransformer
    {
        #region[MobileVO] VO  to  DTO
        public static MobileDTO TransformToMobileDTO(this GenericTransformManager manager, mobileVO pMobileVO, bool pIsAll = true)
        {
            if (pMobileVO == null)
                return null;
            MobileDTO result = new MobileDTO();
            result.AppVersion = pMobileVO.appVersion;
            // Optional values are copied only when their Specified flag is set, so an unset flag
            // leaves the DTO value null instead of taking the VO field's default.
            if (pMobileVO.createdDateSpecified)
                result.CreatedDate = pMobileVO.createdDate;
            result.DbVersion = pMobileVO.dbVersion;
            result.Imei = pMobileVO.emei;
            if (pMobileVO.mobileIdSpecified)
                result.MobileId = pMobileVO.mobileId;
            result.NextAppVersion = pMobileVO.nextAppVersion;
            result.NextDbVersion = pMobileVO.nextDbVersion;
            result.Note = pMobileVO.note;
            result.Password = pMobileVO.password;
            if (pMobileVO.statusSpecified)
                result.Status = pMobileVO.status;
            result.TerminalCode = pMobileVO.terminalCode;
            if (pMobileVO.updateDateSpecified)
                result.UpdateDate = pMobileVO.updateDate;
            return result;
        }
        #endregion
        #region[MobileVO] DTO to VO
        public static mobileVO TransformToMobileVO(this GenericTransformManager manager, MobileDTO pMobileDTO, bool pIsAll = true)
        {
            if (pMobileDTO == null)
                return null;
            mobileVO result = new mobileVO();
            result.appVersion = pMobileDTO.AppVersion;
            // Each nullable that has a value sets both the field and its Specified flag. A null
            // leaves the flag false, so the value is marked as absent.
            if (pMobileDTO.CreatedDate.HasValue)
            {
                result.createdDate = pMobileDTO.CreatedDate.Value;
                result.createdDateSpecified = true;
            }
            result.dbVersion = pMobileDTO.DbVersion;
            result.emei = pMobileDTO.Imei;
            if (pMobileDTO.MobileId.HasValue)
            {
                result.mobileId = pMobileDTO.MobileId.Value;
                result.mobileIdSpecified = true;
            }
            result.nextAppVersion = pMobileDTO.NextAppVersion;
            result.nextDbVersion = pMobileDTO.NextDbVersion;
            result.note = pMobileDTO.Note;
            result.password = pMobileDTO.Password;
            if (pMobileDTO.Status.HasValue)
            {
                result.status = pMobileDTO.Status.Value;
                result.statusSpecified = true;
            }
            // The derived display members CreatedDateExt and StatusExt have no VO counterpart and
            // are not sent.
            result.terminalCode = pMobileDTO.TerminalCode;
            if (pMobileDTO.UpdateDate.HasValue)
            {
                result.updateDate = pMobileDTO.UpdateDate.Value;
                result.updateDateSpecified = true;
            }
            return result;
        }
        #endregion
    }
}
