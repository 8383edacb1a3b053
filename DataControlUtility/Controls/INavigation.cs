/*
 * Declares a three-member contract: Backward, Forward and Up, all parameterless.
 */
namespace DataControlUtility.Controls
{
    public interface INavigation
    {
        void Backward();
        void Forward();
        void Up();
    }
}
