// the card-expand shop page of CardExpandUIRoot: its own screen is not in this program
public class CardsExpandPanel : ComponentBase
{
}
