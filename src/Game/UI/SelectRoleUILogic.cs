using System.Collections.Generic;

// a role of the account on the chosen server
public class CharListUnit
{
}

// the role choice screen (UI 90): the roles the server listed
public class SelectRoleUILogic : ComponentBase
{
    public static string FakeLoadingPath;

    public void InitByCharList(List<CharListUnit> charList)
    {
    }
}
