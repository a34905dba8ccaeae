using landaRex;
using Xunit;

public class EncryptionTests
{
    [Fact]
    public void AesRoundTripGivesThePlainTextBack()
    {
        string key = EncryptionUtil.SymmetricAes_GenerateKey();
        string iv = EncryptionUtil.SymmetricAes_GenerateIv();
        string cipher = EncryptionUtil.SymmetricAes_Encrypt("milling job 42", key, iv);
        Assert.NotEqual("milling job 42", cipher);
        Assert.Equal("milling job 42", EncryptionUtil.SymmetricAes_Decrypt(cipher, key));
    }
}
