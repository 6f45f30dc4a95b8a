/*
 * Empty class with only a public parameterless constructor and no members.
 */
namespace Model
{
    public class test
    {
        public test()
        {

        }
    }
}
