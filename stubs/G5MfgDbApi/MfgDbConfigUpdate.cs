// Stands in for the maker's manufacturing database API (G5MfgDbApi.dll): the one IG5ConfigUpdate that G5Config's MainForm
// looks for beside the program. G5Config only creates it (its presence gives Unit Information the New button and an
// editable MAC box) and calls neither member.
using System;
using MiraVik.Configuration;

namespace G5MfgDbApi
{
    public class MfgDbConfigUpdate : IG5ConfigUpdate
    {
        public string GetJsonConfigForSerialNumber(object token, string serialNumber) => throw new NotSupportedException("G5Config does not call this");

        public object SetJsonConfigForSerialNumber(object token, string serialNumber) => throw new NotSupportedException("G5Config does not call this");
    }
}
