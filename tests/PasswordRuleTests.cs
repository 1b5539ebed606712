/*
 * Checks the password rules at their edges: the length rule at exactly the minimum and one below
 * it, the character rule against a space and a non-ASCII letter, and that the salted hash changes
 * only with the salt.
 */
namespace iPressNG2016.Desktop.Tests
{
    using iPressNG16.core;
    using Xunit;

    public class PasswordRuleTests
    {
        [Fact]
        public void Length_rule_accepts_the_minimum_length_and_rejects_one_less()
        {
            Assert.True(PasswordHelper.CheckPasswordRule_Length(new string('a', PasswordHelper.MinPasswordLength)));
            Assert.False(PasswordHelper.CheckPasswordRule_Length(new string('a', PasswordHelper.MinPasswordLength - 1)));
        }

        [Fact]
        public void Character_rule_accepts_printable_ascii_and_rejects_spaces_and_other_characters()
        {
            // Printable ASCII symbols such as "~", "{" and "}" are allowed.
            Assert.True(PasswordHelper.CheckPasswordRule_Characters("Abc!9~{}"));
            Assert.False(PasswordHelper.CheckPasswordRule_Characters("Abc 1234"));
            // "ä" lies outside ASCII, so it is rejected just as the space is.
            Assert.False(PasswordHelper.CheckPasswordRule_Characters("Abcä1234"));
        }

        [Fact]
        public void The_same_password_hashes_alike_under_one_salt_and_differently_under_another()
        {
            Assert.Equal(new PasswordHelper("Secret-1", 17).ComputeSaltedHash(), new PasswordHelper("Secret-1", 17).ComputeSaltedHash());
            // The two calls differ only in the salt, 17 against 18.
            Assert.NotEqual(new PasswordHelper("Secret-1", 17).ComputeSaltedHash(), new PasswordHelper("Secret-1", 18).ComputeSaltedHash());
        }
    }
}
