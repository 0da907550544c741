/*
 * Hashtable that records keys in insertion order and, once the count reaches a maximum size, drops
 * the oldest tenth of them. Both overrides update the table and the key list under one lock.
 */
using System;
using System.Collections;

namespace BELNETEC.DataAccess
{
   public class HashtableWithControlSize : Hashtable
   {
      public uint? MaxSize { get; set; }
      private ArrayList loadedMapKeys = new ArrayList();
      private object lockObject = new object();

      public HashtableWithControlSize( uint? maxSize )
      {
         MaxSize = maxSize;
      }

      public override void Add( object key, object value )
      {
         // A MaxSize of zero stores nothing at all; null means no limit.
         if( MaxSize == 0 ) return;
         lock( lockObject )
         {
            base.Add( key, value );
            loadedMapKeys.Add( key );
            if( MaxSize != null && loadedMapKeys.Count >= MaxSize )
            {
               // With MaxSize 50, adding the 50th key removes the first ceil(5.0) = 5 keys,
               // leaving 45; with MaxSize 1, every add removes the key just added.
               int numToRemove = ( int )Math.Ceiling( ( double )MaxSize.Value * 0.1 );
               if( numToRemove > 0 )
               {
	                  var collKeysToRemove = new ArrayList( loadedMapKeys.GetRange( 0, numToRemove ) );
                  for( int i = 0; i < collKeysToRemove.Count; i++ )
                  {
                     Remove( collKeysToRemove[ i ] );
                  }
               }
            }
         }
      }

      public override void Remove( object key )
      {
         lock( lockObject )
         {
            base.Remove( key );
            loadedMapKeys.Remove( key );
         }
      }

   }
}
