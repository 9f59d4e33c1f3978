// Stand-in for javax.crypto.SecretKey: a key with its algorithm, format and encoded bytes.
using Java.Security;

namespace Javax.Crypto
{
	public partial interface ISecretKey : IKey
	{
	}
}
