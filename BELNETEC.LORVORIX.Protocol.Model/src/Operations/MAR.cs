/*
 * Holds one MAR entry: a state code, a code, an unsigned quantity, free-text observations and a
 * list of photo paths, and can turn those paths into a display string. It is marked serializable
 * so it can be carried inside serialized report data.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BELNETEC.LORVORIX.Protocol.Model.Operations
{
    /// <summary>
    /// Informação do MAR - Quele estado - Quantidade
    /// </summary>
    [Serializable]
    public class MAR
    {
        /// <summary>
        /// Starts as an empty list, but the setter accepts null, which PhotosListToString
        /// tolerates.
        /// </summary>
        List<string> mPhotosNames = new List<string>();
        string mMARStateCode;
        string mCode;
        uint mQuantity;
        string mObservations;


        public List<string> PhotosNames
        {
            get { return mPhotosNames; }
            set { mPhotosNames = value; }
        }


        public string MARStateCode
        {
            get { return mMARStateCode; }
            set { mMARStateCode = value; }
        }

        public string Code
        {
            get { return mCode; }
            set { mCode = value; }
        }

        public uint Quantity
        {
            get { return mQuantity; }
            set { mQuantity = value; }
        }

        public string Observations
        {
            get { return mObservations; }
            set { mObservations = value; }
        }
        

        public string PhotosListToString()
        {
            // Joins only the file-name part of each path, e.g. "C:\photos\a.jpg" and "b.png" give
            // "a.jpg, b.png"; a null list gives "".
            string photosString = "";
            if (PhotosNames != null)
            {
                foreach (string photoName in this.PhotosNames)
                {
                    // The separator is added only after something has been appended, so empty
                    // leading names leave no stray ", ".
                    if (!string.IsNullOrEmpty(photosString))
                    { 
                        photosString += ", ";
                    }
                    photosString += Path.GetFileName(photoName);
                }
            }
            return photosString;
        }

    }
}
