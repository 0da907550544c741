/*
 * Argument exception with a fixed message rejecting a domain object for a data mapper.
 */
using System;

namespace BELNETEC.DataAccess
{
   public class InvalidDomainObjectException : ArgumentException
   {
      public InvalidDomainObjectException()
         : base( "Argument Domain Object it's not valid for this Data Mapper." )
      { }
   }
}
