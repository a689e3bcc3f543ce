/*
 * Fixed user-facing error texts for a wrong Notes password, an unknown failure, or an unreachable
 * server.
 */
namespace RenlaTra
{
    public class ErrorMsg
    {
        public const string PasswordError = @"Notes error: Wrong Password. (Passwords are case sensitive - be sure to use correct upper and lower case.)";
        public const string UnknownError = @"Error: Unknown error.";
        public const string AccessServerError = @"Error: Can not access the server.";
    }
}
