/*
 * Declares no base class and no members, so its instances carry no data.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class LoginResponse
    {
       
    }
}
