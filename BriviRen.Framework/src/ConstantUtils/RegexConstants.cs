/*
 * Regular-expression patterns and bracket-style hint strings for validating typed text, service
 * names, user names, addresses, accounts, passwords and counter codes. REGEX_INPUT_TEXT,
 * REGEX_INPUT_VN_SERIVCE, REGEX_INPUT_TEXT_USER_NAME, REGEX_INPUT_ADDR and ACCOUNT_TEXT are
 * anchored at both ends with a * quantifier, so they accept the empty string.
 */
using System;

namespace BriviRen.Framework.ConstantUtils
{
    public static class RegexConstants
    {
        public const String REGEX_INPUT_TEXT = "^[\\w\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&']*$";

        public const String REGEX_INPUT_VN_SERIVCE = "^[\\w\\s\\'ÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ&]*$";

        /// <summary>
        /// Adds the dot and drops &amp; and the apostrophe compared with REGEX_INPUT_TEXT.
        /// </summary>
        public const String REGEX_INPUT_TEXT_USER_NAME = "^[\\.\\w\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ]*$";

        public const String SUPPORT_VALUE_INPUT_TEXT = "[a-z, A-Z, 0-9, space]";

        /// <summary>
        /// Adds the slash, which REGEX_INPUT_TEXT lacks.
        /// </summary>
        public const String REGEX_INPUT_ADDR = "^[\\w/\\sÀÁÂÃÈÉÊÌÍÒÓÔÕÙÚĂĐĨŨƠàáâãèéêìíòóôõùúăđĩũơƯĂẠẢẤẦẨẪẬẮẰẲẴẶẸẺẼỀỀỂưăạảấầẩẫậắằẳẵặẹẻẽềềểỄỆỈỊỌỎỐỒỔỖỘỚỜỞỠỢỤỦỨỪễệỉịọỏốồổỗộớờởỡợụủứừỬỮỰỲỴÝỶỸửữựỳỵỷỹ]*$";

        public const String SUPPORT_VALUE_INPUT_ADDR = "[a-z, A-Z, 0-9, /, space]";

        public const String SUPPORT_ACCOUNT_TEXT = "^[a-z, A-Z, 0-9, _]";
        public const String ACCOUNT_TEXT = "^[a-zA-Z0-9_]*$";
        public const String PASSWORD = "^[a-zA-Z0-9]";
        public const String SUPPORT_VALUE_COUNTERCODE = "^[a-z, A-Z, 0-9, -, /, _]";
    }
}
