/*
 * Builds framed binary messages for the server side of the protocol, currently an ACK. A message
 * is first assembled as a list of bit fields. ComputeMessageBin then packs the list into bytes,
 * puts a two-byte CRC in front, encrypts with TripleDES, puts a two-byte length in front of the
 * cipher text and finally puts the two ASCII bytes "C2" in front of everything. The area helpers
 * turn area names into 8-bit codes and append them to the same field list, each appending exactly
 * one field so the layout does not shift. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

namespace BELNETEC.LORVORIX.Protocol
{
    public class Encoder
    {
        /// <summary>
        /// Width of the message ID field in an ACK; 13 bits hold IDs 0 to 8191.
        /// </summary>
        public const int MESSAGE_ID_BIT_LENGHT = 13;
        
        public Encoder()
        {
        }

        /// <summary>
        /// Criar a mensagem binária a partir da lista de parâmetros passada
        /// </summary>
        /// <param name="messageItems">Lista de parâmetros da mensagem</param>
        /// <returns>Mensagem binária pronta a ser enviada</returns>
        private byte[] ComputeMessageBin(ArrayList messageItems)
        {
            // The order of steps matters: the CRC covers the plain payload and is encrypted along
            // with it, while the length and the "C2" prefix stay outside the encryption. The
            // resulting layout is "C2" (2 bytes), then the length (2 bytes), then the cipher text
            // of the CRC plus the payload.
            BitArray bitMsg = Converter.ConstructAllMessageBitArray(messageItems);

            // The two CRC bytes go in front of the payload bytes before encryption, so a receiver
            // must decrypt before it can check them.
            byte[] bytesMsg = AddHashToMessage(Converter.ConvertBitArrayToBytes(bitMsg));
    		
            // Encrypts the CRC and the payload together with a fixed key string; the receiver
            // needs the same key before it can read the CRC.
            bytesMsg = Crypt.EncryptBytesUsingTripleDES(bytesMsg, "ENCRYPTION_KEY_PLACEHOLDER");
    		
            // The cipher bytes pass through a BitArray and back through Converter before the
            // length is added, and the length is taken from the bytes this step produces.
            BitArray newBitMsg = new BitArray(bytesMsg);			
            byte[] msgBytes = Converter.ConvertBitArrayToBytes(newBitMsg);
                  
            // The size field counts only the encrypted bytes and leaves out itself and the prefix.
            // For example, 40 cipher bytes give a size of 40 and a 42-byte array here, which
            // becomes 44 bytes once the prefix is added.
            byte[] req = AddSizeToMessage(msgBytes);			
            //Adicionar o prefixo de inicio de mensagem
            msgBytes = AddCRToMessage(req);
            return msgBytes;
        }

        /// <summary>
        /// Cria os dois bytes binários do prefixo de inicio de mensagem e coloca-os no inicio da mensagem binária recebida
        /// </summary>
        /// <param name="msgBytes">Mensagem binária</param>
        /// <returns>Mensagem com o prefixo de inicio</returns>
        protected byte[] AddCRToMessage(byte[] msgBytes)
        {
            // ASCII encoding gives one byte per character, so "C2" becomes exactly the two prefix
            // bytes copied below.
            byte[] CRligado = Encoding.ASCII.GetBytes("C2");
           
            byte[] CRTest = new byte[2];
            CRTest[0] = CRligado[0];
            CRTest[1] = CRligado[1];

            // The new array is two bytes longer. The prefix goes at index 0 and the message
            // follows from index 2, and the input array is left unchanged.
            byte[] msgWithCR = new byte[msgBytes.Length + CRTest.Length];
            CRTest.CopyTo(msgWithCR,0);
            msgBytes.CopyTo(msgWithCR,CRTest.Length);
            
            return msgWithCR;
        }


        /// <summary>
        /// Forces an area name to exactly six characters: longer names are cut to their first six,
        /// and shorter ones are padded with trailing spaces. For example, "NAFO" becomes "NAFO  "
        /// and "Svalbard" becomes "Svalba". A null area throws at the Length check.
        /// </summary>
        protected string TrimArea(string area)
        {
            string areaSubString = "      ";
            if (area.Length > 6)
            {
                areaSubString = area.Substring(0, 6);
            }
            else if (area.Length <= 6)
            {
                areaSubString = area;
                //se tiver menos que o tamanho maximo, fica com espaços 
                for (int i = areaSubString.Length; i < 6; i++)
                {
                    areaSubString += " ";
                }
            }
            return areaSubString;
        }

        /// <summary>
        /// Writes a 4-bit count and then the text, capped at eight characters. For example,
        /// "ABCDEFGHIJ" is written as count 8 followed by "ABCDEFGH", and "ABC" as count 3 followed
        /// by "ABC". A 4-bit field holds up to 15, so the cap always fits, and the count always
        /// agrees with the text that follows.
        /// </summary>
        private void AddSvalbardAuhentication(ArrayList messageItems, string svaldbardAuthentication)
        {
            if (svaldbardAuthentication.Length > 8)
            {
                messageItems.Add(Converter.ConvertNumberToBits(8, 4));
                messageItems.Add(Converter.ConvertStringToBits(svaldbardAuthentication.Substring(0, 8)));
            }
            else
            {
                messageItems.Add(Converter.ConvertNumberToBits(svaldbardAuthentication.Length, 4));
                messageItems.Add(Converter.ConvertStringToBits(svaldbardAuthentication));
            }
        }

        /// <summary>
        /// Maps a main area name to its 8-bit code by exact, case-sensitive match, accents
        /// included; for example, "NEAFC" appends 3. "Noruega Norte" and "Noruega" share code 4,
        /// and any name not listed, null included, falls to the default.
        /// </summary>
        private void AddMainAreaCode(ArrayList messageItems, string area)
        {
            switch (area)
            {
                case "Área não regulamentada": messageItems.Add(Converter.ConvertNumberToBits(0, 8));
                    break;
                case "Gronelândia": messageItems.Add(Converter.ConvertNumberToBits(1, 8));
                    break;
                case "NAFO": messageItems.Add(Converter.ConvertNumberToBits(2, 8));
                    break;
                case "NEAFC": messageItems.Add(Converter.ConvertNumberToBits(3, 8));
                    break;
                case "Noruega Norte": messageItems.Add(Converter.ConvertNumberToBits(4, 8)); 
                    break;
                case "Noruega": messageItems.Add(Converter.ConvertNumberToBits(4, 8)); 
                    break;
                case "Svalbard": messageItems.Add(Converter.ConvertNumberToBits(5, 8));
                    break;
                case "RCA": messageItems.Add(Converter.ConvertNumberToBits(6, 8));
                    break;
                case "NEAFC/Gronelândia": messageItems.Add(Converter.ConvertNumberToBits(7, 8));
                    break;
                // 0xFF (255) marks an unrecognised main area; the sub-area helper uses the same
                // value for unknown input.
                default: messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
                    break;
            }
        }

        /// <summary>
        /// Appends an 8-bit sub-area code that depends on both names, so the same sub-area text can
        /// give different codes. For example, "CIEM I" gives 19 under "Noruega" but 21 under
        /// "Svalbard", and "Gronelândia" gives 0x3F (63) under "Gronelândia" but 61 under "NEAFC".
        /// Main area names must match the strings AddMainAreaCode uses. An unknown main area, or a
        /// sub-area not listed for its main area, gets 0xFF.
        /// </summary>
        private void AddSubAreaCode(ArrayList messageItems, string mainArea, string subArea)
        {
            if (mainArea== "Área não regulamentada")
            {
                // For the non-regulated area the sub-area is ignored and 0 is always written.
                messageItems.Add(Converter.ConvertNumberToBits(0, 8));
            }
            else if (mainArea == "Gronelândia")
            {
                switch (subArea)
                {
                    case "CIEM V": messageItems.Add(Converter.ConvertNumberToBits(1, 8));
                        break;
                    case "CIEM XIV": messageItems.Add(Converter.ConvertNumberToBits(2, 8));
                        break;
                    case "NAFO 0": messageItems.Add(Converter.ConvertNumberToBits(3, 8));
                        break;
                    case "NAFO 1": messageItems.Add(Converter.ConvertNumberToBits(4, 8));
                        break;
                    case "Gronelândia": messageItems.Add(Converter.ConvertNumberToBits(0x3F, 8));
                        break;
                    default: messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
                        break;   
                }
            }
            else if (mainArea == "NAFO")
            {
                // NAFO codes do not follow name order: "3O" is 6, between "2J" (5) and "3K" (7),
                // so look each code up rather than inferring it from its neighbours.
                switch (subArea)
                {
                    case "2J": messageItems.Add(Converter.ConvertNumberToBits(5, 8));
                        break;
                    case "3K": messageItems.Add(Converter.ConvertNumberToBits(7, 8));
                        break;
                    case "3L": messageItems.Add(Converter.ConvertNumberToBits(8, 8));
                        break;
                    case "3M": messageItems.Add(Converter.ConvertNumberToBits(9, 8));
                        break;
                    case "3N": messageItems.Add(Converter.ConvertNumberToBits(10, 8));
                        break;
                    case "3O": messageItems.Add(Converter.ConvertNumberToBits(6, 8));
                        break;
                    case "0A": messageItems.Add(Converter.ConvertNumberToBits(23, 8));
                        break;
                    case "0B": messageItems.Add(Converter.ConvertNumberToBits(24, 8));
                        break;
                    case "1A": messageItems.Add(Converter.ConvertNumberToBits(25, 8));
                        break;
                    case "1B": messageItems.Add(Converter.ConvertNumberToBits(26, 8));
                        break;
                    case "1C": messageItems.Add(Converter.ConvertNumberToBits(27, 8));
                        break;
                    case "1D": messageItems.Add(Converter.ConvertNumberToBits(28, 8));
                        break;
                    case "1E": messageItems.Add(Converter.ConvertNumberToBits(29, 8));
                        break;
                    case "1F": messageItems.Add(Converter.ConvertNumberToBits(30, 8));
                        break;
                    case "2G": messageItems.Add(Converter.ConvertNumberToBits(31, 8));
                        break;
                    case "2H": messageItems.Add(Converter.ConvertNumberToBits(32, 8));
                        break;
                    case "3Pn": messageItems.Add(Converter.ConvertNumberToBits(33, 8));
                        break;
                    case "3Ps": messageItems.Add(Converter.ConvertNumberToBits(34, 8));
                        break;
                    case "4R": messageItems.Add(Converter.ConvertNumberToBits(35, 8));
                        break;
                    case "4S": messageItems.Add(Converter.ConvertNumberToBits(36, 8));
                        break;
                    case "4T": messageItems.Add(Converter.ConvertNumberToBits(37, 8));
                        break;
                    case "4Vn": messageItems.Add(Converter.ConvertNumberToBits(38, 8));
                        break;
                    case "4Vs": messageItems.Add(Converter.ConvertNumberToBits(39, 8));
                        break;
                    case "4W": messageItems.Add(Converter.ConvertNumberToBits(40, 8));
                        break;
                    case "4X": messageItems.Add(Converter.ConvertNumberToBits(41, 8));
                        break;
                    case "5Y": messageItems.Add(Converter.ConvertNumberToBits(42, 8));
                        break;
                    case "5Ze": messageItems.Add(Converter.ConvertNumberToBits(43, 8));
                        break;
                    case "5Zw": messageItems.Add(Converter.ConvertNumberToBits(44, 8));
                        break;
                    case "6A": messageItems.Add(Converter.ConvertNumberToBits(45, 8));
                        break;
                    case "6B": messageItems.Add(Converter.ConvertNumberToBits(46, 8));
                        break;
                    case "6C": messageItems.Add(Converter.ConvertNumberToBits(47, 8));
                        break;
                    case "6D": messageItems.Add(Converter.ConvertNumberToBits(48, 8));
                        break;
                    case "6E": messageItems.Add(Converter.ConvertNumberToBits(49, 8));
                        break;
                    case "6F": messageItems.Add(Converter.ConvertNumberToBits(50, 8));
                        break;
                    case "6G": messageItems.Add(Converter.ConvertNumberToBits(51, 8));
                        break;
                    case "6H": messageItems.Add(Converter.ConvertNumberToBits(52, 8));
                        break;
                    default: messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
                        break;   
                }
            }
            else if (mainArea == "NEAFC")
            {
                // NEAFC accepts two NAFO names, "NAFO 1F" (17) and "NAFO 3K" (18), whose codes
                // differ from those the NAFO main area gives "1F" (30) and "3K" (7).
                switch (subArea)
                {
                    case "CIEM Ia": messageItems.Add(Converter.ConvertNumberToBits(55, 8));
                        break;
                    case "CIEM Ib": messageItems.Add(Converter.ConvertNumberToBits(56, 8));
                        break;
                    case "CIEM IIa1": messageItems.Add(Converter.ConvertNumberToBits(57, 8));
                        break;
                    case "CIEM IIa2": messageItems.Add(Converter.ConvertNumberToBits(58, 8));
                        break;
                    case "CIEM IIb1": messageItems.Add(Converter.ConvertNumberToBits(59, 8));
                        break;
                    case "CIEM IIb2": messageItems.Add(Converter.ConvertNumberToBits(60, 8));
                        break;
                    case "CIEM Va": messageItems.Add(Converter.ConvertNumberToBits(11, 8));
                        break;
                    case "CIEM Vb1": messageItems.Add(Converter.ConvertNumberToBits(12, 8));
                        break;
                    case "CIEM Vb2": messageItems.Add(Converter.ConvertNumberToBits(13, 8));
                        break;
                    case "CIEM XII": messageItems.Add(Converter.ConvertNumberToBits(14, 8));
                        break;
                    case "CIEM XIVa": messageItems.Add(Converter.ConvertNumberToBits(15, 8));
                        break;
                    case "CIEM XIVb": messageItems.Add(Converter.ConvertNumberToBits(16, 8));
                        break;
                    case "NAFO 3K": messageItems.Add(Converter.ConvertNumberToBits(18, 8));
                        break;
                    case "NAFO 1F": messageItems.Add(Converter.ConvertNumberToBits(17, 8));
                        break;
                    case "CIEM XIIa1": messageItems.Add(Converter.ConvertNumberToBits(65, 8));
                        break;
                    case "CIEM XIIa3": messageItems.Add(Converter.ConvertNumberToBits(66, 8));
                        break;
                    case "CIEM XIIa4": messageItems.Add(Converter.ConvertNumberToBits(67, 8));
                        break;
                    case "CIEM XIIb": messageItems.Add(Converter.ConvertNumberToBits(68, 8));
                        break;
                    case "CIEM XIIc": messageItems.Add(Converter.ConvertNumberToBits(69, 8));
                        break;
                    case "CIEM Xa1": messageItems.Add(Converter.ConvertNumberToBits(70, 8));
                        break;
                    case "CIEM Xa2": messageItems.Add(Converter.ConvertNumberToBits(71, 8));
                        break;
                    case "CIEM Xb": messageItems.Add(Converter.ConvertNumberToBits(72, 8));
                        break;
                    case "Gronelândia": messageItems.Add(Converter.ConvertNumberToBits(61, 8));
                        break;
                    default: messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
                        break;
                }
            }
            else if (mainArea == "NEAFC/Gronelândia")
            {
                // This combined area accepts every NEAFC sub-area with its NEAFC code plus the
                // Gronelândia sub-areas with their Gronelândia codes, so a change to either list
                // has to be repeated here.
                switch (subArea)
                {
                    case "CIEM Ia": messageItems.Add(Converter.ConvertNumberToBits(55, 8));
                        break;
                    case "CIEM Ib": messageItems.Add(Converter.ConvertNumberToBits(56, 8));
                        break;
                    case "CIEM IIa1": messageItems.Add(Converter.ConvertNumberToBits(57, 8));
                        break;
                    case "CIEM IIa2": messageItems.Add(Converter.ConvertNumberToBits(58, 8));
                        break;
                    case "CIEM IIb1": messageItems.Add(Converter.ConvertNumberToBits(59, 8));
                        break;
                    case "CIEM IIb2": messageItems.Add(Converter.ConvertNumberToBits(60, 8));
                        break;
                    case "CIEM Va": messageItems.Add(Converter.ConvertNumberToBits(11, 8));
                        break;
                    case "CIEM Vb1": messageItems.Add(Converter.ConvertNumberToBits(12, 8));
                        break;
                    case "CIEM Vb2": messageItems.Add(Converter.ConvertNumberToBits(13, 8));
                        break;
                    case "CIEM XII": messageItems.Add(Converter.ConvertNumberToBits(14, 8));
                        break;
                    case "CIEM XIVa": messageItems.Add(Converter.ConvertNumberToBits(15, 8));
                        break;
                    case "CIEM XIVb": messageItems.Add(Converter.ConvertNumberToBits(16, 8));
                        break;
                    case "NAFO 3K": messageItems.Add(Converter.ConvertNumberToBits(18, 8));
                        break;
                    case "NAFO 1F": messageItems.Add(Converter.ConvertNumberToBits(17, 8));
                        break;
                    case "CIEM XIIa1": messageItems.Add(Converter.ConvertNumberToBits(65, 8));
                        break;
                    case "CIEM XIIa3": messageItems.Add(Converter.ConvertNumberToBits(66, 8));
                        break;
                    case "CIEM XIIa4": messageItems.Add(Converter.ConvertNumberToBits(67, 8));
                        break;
                    case "CIEM XIIb": messageItems.Add(Converter.ConvertNumberToBits(68, 8));
                        break;
                    case "CIEM XIIc": messageItems.Add(Converter.ConvertNumberToBits(69, 8));
                        break;
                    case "CIEM Xa1": messageItems.Add(Converter.ConvertNumberToBits(70, 8));
                        break;
                    case "CIEM Xa2": messageItems.Add(Converter.ConvertNumberToBits(71, 8));
                        break;
                    case "CIEM Xb": messageItems.Add(Converter.ConvertNumberToBits(72, 8));
                        break;
                    case "CIEM V": messageItems.Add(Converter.ConvertNumberToBits(1, 8));
                        break;
                    case "CIEM XIV": messageItems.Add(Converter.ConvertNumberToBits(2, 8));
                        break;
                    case "NAFO 0": messageItems.Add(Converter.ConvertNumberToBits(3, 8));
                        break;
                    case "NAFO 1": messageItems.Add(Converter.ConvertNumberToBits(4, 8));
                        break;
                    case "Gronelândia": messageItems.Add(Converter.ConvertNumberToBits(0x3F, 8));
                        break;
                    default: messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
                        break;
                }
            }
            else if (mainArea == "Noruega Norte" || mainArea == "Noruega")
            {
                // Both Norway names share this table, as they share main code 4.
                switch (subArea)
                {
                    case "CIEM I": messageItems.Add(Converter.ConvertNumberToBits(19, 8));
                        break;
                    case "CIEM II": messageItems.Add(Converter.ConvertNumberToBits(20, 8));
                        break;
                    case "CIEM IIa": messageItems.Add(Converter.ConvertNumberToBits(53, 8));
                        break;
                    case "CIEM IIb": messageItems.Add(Converter.ConvertNumberToBits(54, 8));
                        break;
                    default: messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
                        break;
                }
            }
            else if (mainArea == "Svalbard")
            {
                switch (subArea)
                {
                    case "CIEM I": messageItems.Add(Converter.ConvertNumberToBits(21, 8));
                        break;
                    case "CIEM IIb": messageItems.Add(Converter.ConvertNumberToBits(22, 8));
                        break;
                    default: messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
                        break;
                }
            }
            else if (mainArea == "RCA")
            {
                // RCA has one accepted sub-area, matched by exact text; anything else gets 0xFF.
                if (subArea == "RCA(Prot.Cantarilho)")
                {
                    messageItems.Add(Converter.ConvertNumberToBits(64, 8));
                }
                else
                {
                    messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
                }
            }
            else
            {
                messageItems.Add(Converter.ConvertNumberToBits(0xFF, 8));
            }
        }


        /// <summary>
        /// Calcula e adiciona ao array de bytes recebido (sem o hash) o array de bytes do CRC.
        /// </summary>
        /// <param name="msgBytes">Array de bytes sem hash</param>
        /// <returns>Array de bytes com hash calculado pelo método recebido.</returns>
        protected byte[] AddHashToMessage(byte[] msgBytes)
        {
            // Only the first two bytes of the CRC result are kept, and they go in front of the
            // message rather than after it. BitConverter lays the bytes out in the machine's byte
            // order, so which two bytes these are depends on that order and on the type CRCTool
            // returns.
            byte[] crcHash = Hash.GetCrc16(msgBytes);
            byte[] crcClipHash = new byte[2];
            crcClipHash[0] = crcHash[0];
            crcClipHash[1] = crcHash[1];

            byte[] msgWithHash = new byte[msgBytes.Length + crcClipHash.Length];
            crcClipHash.CopyTo(msgWithHash, 0);
            msgBytes.CopyTo(msgWithHash, crcClipHash.Length);
            
            return msgWithHash;
        }

        /// <summary>
        /// Calcula o tamanho da mensagem e adiciona ao array de bytes recebido (sem o header) a dimensão da mensagem.
        /// </summary>
        /// <param name="msgBytes">Array de bytes sem header</param>
        /// <returns>Array de bytes com header calculado pelo método recebido</returns>
        protected byte[] AddSizeToMessage(byte[] msgBytes)
        {
            // The length becomes a 16-bit field and then bytes, of which only the first two are
            // used, so lengths above 65535 cannot be represented in this header.
            byte[] sizeHash = Converter.ConvertBitArrayToBytes(Converter.ConvertNumberToBits(msgBytes.Length, 16));

            byte[] sizeClipHash = new byte[2];
            sizeClipHash[0] = sizeHash[0];
            sizeClipHash[1] = sizeHash[1];

            byte[] msgWithSize = new byte[msgBytes.Length + sizeClipHash.Length];
            // The size goes at index 0 and the message follows from index 2, giving the length
            // header in front of the cipher text.
            sizeClipHash.CopyTo(msgWithSize, 0);
            msgBytes.CopyTo(msgWithSize, sizeClipHash.Length);

            return msgWithSize;
        }

        #region Server Messages

        /// <summary>
        /// Builds an acknowledgement from the text "ACK", the acknowledged message ID in 13 bits,
        /// that message's date, and a 3-bit ACK code (0 to 7), then frames them through
        /// ComputeMessageBin. The field order and widths must match what the receiver parses.
        /// </summary>
        public byte[] GenerateACK(int msgID, DateTime msgDate, int ACKCode)
        {
            ArrayList messageItems = new ArrayList();

            //o comando a enviar
            messageItems.Add(Converter.ConvertStringToBits("ACK"));
            //id da mensagem que esta-se a reconfirmar
            messageItems.Add(Converter.ConvertNumberToBits(msgID, MESSAGE_ID_BIT_LENGHT));
            //data da mensagem que esta-se a reconfirmar
            messageItems.Add(Converter.ConvertDateTimeToBits(msgDate));
            //código da mensagem ACK enviar
            messageItems.Add(Converter.ConvertNumberToBits(ACKCode, 3));
            
            //construir a mensagem inteira (array de bytes)
            byte[] msgBytes = ComputeMessageBin(messageItems);
            
            return msgBytes;
        }

        #endregion
    }
}
