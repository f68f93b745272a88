using System;
using System.Linq;
using System.IO;
using System.Reflection;

using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Security; 
using Org.BouncyCastle.Utilities.IO; 

namespace Lanratia.PhoneMiner
{
    public class LicenseHelperBase
    {
        /// <summary>
        /// Zip-compresses the bytes as a binary literal packet named fileName, then encrypts them
        /// with CAST5 to the first public key in the "EncryptKey" resource of the calling assembly.
        /// </summary>
        protected static byte[] Encrypt(byte[] value,string fileName)
        {
            // GetCallingAssembly means the key is looked up in the assembly that called this
            // method, so the resource must be embedded there.
            PgpPublicKey _PublicKey = new PgpPublicKeyRingBundle(PgpUtilities.GetDecoderStream(
              Assembly.GetCallingAssembly().GetManifestResourceStream("Lanratia.PhoneMiner.EncryptKey")))
                .GetKeyRings().OfType<PgpPublicKeyRing>().First().GetPublicKey();

            using (var data = new MemoryStream())
            {
                // compress the data
                var dataGenerator = new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip);
                using (var compress = dataGenerator.Open(data))
                {
                    // create a "file", which flags it as binary, and gives it a name, size and date
                    var literalDataGenerator = new PgpLiteralDataGenerator();
                    using (var pd = literalDataGenerator.Open(compress, PgpLiteralData.Binary, fileName, value.Length, DateTime.Now))
                    {
                        // write the data to be encrypted
                        pd.Write(value, 0, value.Length);
                        // Closing both generators here finishes the literal and compressed
                        // packets, so data.ToArray below holds the complete compressed stream.
                        literalDataGenerator.Close();
                        dataGenerator.Close();

                        // replace the contents of "value" with our compressed data
                        value = data.ToArray();
                    }
                }
            }

            // set up our encryptor and tell it what kind of cipher we want
            var encryptionGenerator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Cast5, false, new SecureRandom());

            // set up our encryptor with a public key
            encryptionGenerator.AddMethod(_PublicKey);

            // here we create a memory stream to store our secured file
            MemoryStream ms = new MemoryStream();

            // we open that with the encryptor
            Stream os = encryptionGenerator.Open(ms, value.Length);

            // write our data in encrypted form
            os.Write(value, 0, value.Length);

            // close to finish our work
            // don't forget this, it ends the writing to "ms"
            os.Close();

            // return our result
            return ms.ToArray();
        }

        /// <summary>
        /// Reverses Encrypt with the secret key in the calling assembly's "DecryptKey" resource;
        /// returns null and a null fileName when the plaintext is not a literal packet.
        /// </summary>
        protected static byte[] Decrypt(byte[] value, out string fileName)
        {
            Stream _Key = Assembly.GetCallingAssembly().GetManifestResourceStream("Lanratia.PhoneMiner.DecryptKey");

            // open our factory with the encrypted data and pull out the 
            // first object from it
            PgpObjectFactory pgpF = new PgpObjectFactory(PgpUtilities.GetDecoderStream(new MemoryStream(value)));
            // The first object may be a marker packet, in which case the encrypted list is the
            // next object.
            PgpObject pgp = pgpF.NextPgpObject();

            // if the encrypted data is preceeded by a marker packet, we want to throw
            // that out and go with the next object
            PgpEncryptedDataList encList = (pgp is PgpEncryptedDataList) ? (PgpEncryptedDataList)pgp : (PgpEncryptedDataList)pgpF.NextPgpObject();

            // set up some variables we'll be using within the enumeration
            PgpPrivateKey privateKey = null;
            PgpPublicKeyEncryptedData pubKeyData = null;

            // load our secret key ring collection which holds our private keys.
            // we're passing in the stream of the file from the embedded resource
            PgpSecretKeyRingBundle pgpSec = new PgpSecretKeyRingBundle(PgpUtilities.GetDecoderStream(_Key));

            // iterate through the file to pick up on the private key that we'll 
            // use to decrypt the file
            foreach (PgpPublicKeyEncryptedData pked in encList.GetEncryptedDataObjects())
            {
                // we're trying to match the public key ID with one in our key bundle
                PgpSecretKey key = pgpSec.GetSecretKey(pked.KeyId);
                
                // this conditional should be true when we find our private key
                if (key != null)
                {
                    // extract the private key with our password
                    privateKey = key.ExtractPrivateKey(_PassPhrase.ToCharArray());
                    // The first encrypted session whose key id is in the secret key ring is used;
                    // the rest are ignored.
                    pubKeyData = pked;
                    break;
                }
            }

            // extract the data from the encrypted file
            PgpObjectFactory pgpFact = new PgpObjectFactory(pubKeyData.GetDataStream(privateKey));
            // move beyond the initial object
            pgp = pgpFact.NextPgpObject();

            // if the data is compressed, then the first object is a compressed
            // data packet and we want to move past that to the insides
            if (pgp is PgpCompressedData)
            {
                // Encrypt always compresses first, so this unwraps the compressed packet to reach
                // the literal one.
                pgp = new PgpObjectFactory(((PgpCompressedData)pgp).GetDataStream()).NextPgpObject();
            }
            // if the data is in literal form, then we have hit the goal

            if (pgp is PgpLiteralData)
            {
                PgpLiteralData litData = ((PgpLiteralData)pgp);

                // strippedStream will contain the decrypted data... finally!
                Stream strippedStream = litData.GetInputStream();

                MemoryStream parsedStream = new MemoryStream();

                // this should pipe the decrypted data into the memory stream above
                Streams.PipeAll(strippedStream, parsedStream);
                // fileName is the name written by Encrypt into the literal packet.
                fileName = litData.FileName;
                return parsedStream.ToArray();

            }
            fileName = null;
            return null;
            
        }

        const string _PassPhrase = @"PASSPHRASE_PLACEHOLDER";
    }
}
