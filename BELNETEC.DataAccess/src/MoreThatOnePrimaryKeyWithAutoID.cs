/*
 * Database exception type with no added members, using the base default message.
 */
using System.Data.Common;

namespace BELNETEC.DataAccess
{
   public class MoreThatOnePrimaryKeyWithAutoID : DbException
   { }
}
