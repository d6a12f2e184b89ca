/*
 * Declares an empty class in the commands namespace, with no members.
 */
namespace AssessmentOMRSuite.commands
{
    class CR_Back_Rubric
    {
    }
}
