using TMPro;
using Xunit;

// The engine and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PhoneNumberTests
{
    [Fact]
    public void DigitsTypedOneByOneFormAPhoneNumberAndALetterIsRefused()
    {
        var validator = new TMP_PhoneNumberValidator();
        string text = "";
        int pos = 0;
        foreach (char digit in "1234567890")
            Assert.Equal(digit, validator.Validate(ref text, ref pos, digit));

        Assert.Equal("(123) 456-7890", text);
        Assert.Equal(14, pos);
        Assert.Equal((char)0, validator.Validate(ref text, ref pos, 'a'));
        Assert.Equal("(123) 456-7890", text);
    }
}
