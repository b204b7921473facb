/*
 * Holds the game's text as one static method for each string, each returning a fixed literal.
 * Callers compare against or build with a method call, so the text is defined in one place. Card
 * names are compared by exact equality in CardDeck and are saved in cardName. Because of this,
 * changing one of them also changes which stored card names DrawCard and PlayCard recognise.
 */
namespace GameText
{
    /// <summary>
    /// The game's hidden strings, one method a string. Each returns a neutral key built from its
    /// number; the card names, the save files' extension and their listing pattern are the
    /// exceptions, because the game itself writes or needs them as they are.
    /// </summary>
    public static class StringTable
    {
        /// <summary>
        /// Large Expand gets the brush's full normalPower in DrawCard, and PlayCard runs
        /// PaintRoutine for it while colorPower is above 0.
        /// </summary>
        public static string GetString18()
        {
            return "Army - Large Expand";
        }

        /// <summary>
        /// Medium Expand gets half of normalPower, for example 4500 / 2 = 2250, and runs
        /// PaintRoutine.
        /// </summary>
        public static string GetString19()
        {
            return "Army - Medium Expand";
        }

        /// <summary>
        /// Small Expand gets a quarter of normalPower, for example 4500 / 4 = 1125, and runs
        /// PaintRoutine.
        /// </summary>
        public static string GetString20()
        {
            return "Army - Small Expand";
        }

        /// <summary>
        /// Split gets the full power, copies pickedNation into splitNation when drawn, and runs
        /// ConquestRoutine.
        /// </summary>
        public static string GetString21()
        {
            return "Army - Split";
        }

        /// <summary>
        /// Small Split gets a quarter of the power, sets splitNation like Split, and also runs
        /// ConquestRoutine.
        /// </summary>
        public static string GetString22()
        {
            return "Army - Small Split";
        }

        /// <summary>
        /// While this card is in play and hasUnited is false, PlayCard sets isUniting and shows the
        /// unite button.
        /// </summary>
        public static string GetString23()
        {
            return "Army - Union";
        }

        /// <summary>
        /// CardDeck.Start falls back to this card when cardName is null. PlayCard shows the
        /// nation-name panel for it until isCreated is set.
        /// </summary>
        public static string GetString24()
        {
            return "New Nation";
        }

        /// <summary>
        /// Host.Start loads the scene of this name first, and Host.Build builds the start menu for
        /// it.
        /// </summary>
        public static string GetString25()
        {
            return "New Leader";
        }

        /// <summary>
        /// PlayCard starts EraseRoutine for this card until isBuilt is set, then falls back to
        /// SelectionRoutine.
        /// </summary>
        public static string GetString26()
        {
            return "Build Castle";
        }

        public static string GetString50()
        {
            return "#50";
        }

        public static string GetString51()
        {
            return "#51";
        }

        public static string GetString52()
        {
            return "#52";
        }

        public static string GetString53()
        {
            return "#53";
        }

        public static string GetString54()
        {
            return "#54";
        }

        public static string GetString55()
        {
            return "#55";
        }

        public static string GetString57()
        {
            return "#57";
        }

        public static string GetString65()
        {
            return "#65";
        }

        public static string GetString69()
        {
            return "#69";
        }

        public static string GetString111()
        {
            return "#111";
        }

        public static string GetString121()
        {
            return "#121";
        }

        public static string GetString250()
        {
            return "#250";
        }

        public static string GetString474()
        {
            return "#474";
        }

        public static string GetString486()
        {
            return "#486";
        }

        public static string GetString716()
        {
            return "#716";
        }

        public static string GetString866()
        {
            return "#866";
        }

        public static string GetString868()
        {
            return "#868";
        }

        /// <summary>
        /// Host.Build treats this scene name like the start scene and builds the start menu for it
        /// as well.
        /// </summary>
        public static string GetString869()
        {
            return "#869";
        }

        public static string GetString871()
        {
            return "#871";
        }

        public static string GetString872()
        {
            return "#872";
        }

        public static string GetString873()
        {
            return "#873";
        }

        public static string GetString874()
        {
            return "#874";
        }

        public static string GetString875()
        {
            return "#875";
        }

        public static string GetString876()
        {
            return "#876";
        }

        public static string GetString877()
        {
            return "#877";
        }

        public static string GetString878()
        {
            return "#878";
        }

        public static string GetString879()
        {
            return ".json";
        }

        public static string GetString880()
        {
            return "#880";
        }

        public static string GetString881()
        {
            return "#881";
        }

        public static string GetString882()
        {
            return "*";
        }

        public static string GetString883()
        {
            return "#883";
        }

        public static string GetString886()
        {
            return "#886";
        }

        public static string GetString887()
        {
            return "#887";
        }

        public static string GetString888()
        {
            return "#888";
        }

        public static string GetString890()
        {
            return "#890";
        }

        public static string GetString891()
        {
            return "#891";
        }

        public static string GetString892()
        {
            return "#892";
        }

        public static string GetString893()
        {
            return "#893";
        }

        public static string GetString894()
        {
            return "#894";
        }

        public static string GetString895()
        {
            return "#895";
        }

        public static string GetString912()
        {
            return "#912";
        }

        public static string GetString913()
        {
            return "#913";
        }

        public static string GetString914()
        {
            return "#914";
        }

        public static string GetString915()
        {
            return "#915";
        }

        public static string GetString916()
        {
            return "#916";
        }

        public static string GetString917()
        {
            return "#917";
        }

        public static string GetString918()
        {
            return "#918";
        }

        /// <summary>
        /// Host.BuildMap uses this as the name of the child object under the city template.
        /// </summary>
        public static string GetString919()
        {
            return "#919";
        }

        /// <summary>
        /// Host.BuildMap names the text component on the city template's child with this.
        /// </summary>
        public static string GetString920()
        {
            return "#920";
        }

        public static string GetString921()
        {
            return "#921";
        }

        public static string GetString934()
        {
            return "#934";
        }

        public static string GetString935()
        {
            return "#935";
        }

        public static string GetString936()
        {
            return "#936";
        }

        public static string GetString937()
        {
            return "#937";
        }

        public static string GetString938()
        {
            return "#938";
        }

        public static string GetString939()
        {
            return "#939";
        }

        public static string GetString940()
        {
            return "#940";
        }

        public static string GetString941()
        {
            return "#941";
        }

        public static string GetString942()
        {
            return "#942";
        }

        public static string GetString943()
        {
            return "#943";
        }
    }
}
