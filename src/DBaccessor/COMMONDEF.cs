/*
 * Holds the shared integer codes and tuning numbers that game logic compares against. These
 * include enumerated kinds (sex, seasons, weekdays, directions, character types, trader and recipe
 * kinds, motions, text-window states) and numeric limits and thresholds for crops, affection,
 * money, records, zoom and fishing. Every member is a public const int, so the values are compiled
 * into each caller rather than read at run time. Callers in other assemblies keep an old value
 * until they are rebuilt. Codes in a group mostly run from 0 upward in steps of one, and several
 * groups carry a count or maximum that bounds them.
 */
using System.Runtime.InteropServices;

namespace DBaccessor
{
    /// <summary>
    /// The struct declares no instance fields, so the sequential layout, one-byte packing and
    /// Unicode character set have nothing to arrange.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct COMMONDEF
    {
        /// <summary>
        /// ENABLE and DISABLE form a 1/0 flag pair. DISABLE shares 0 with many NONE codes below, so
        /// a zero alone doesn't tell which group a value belongs to.
        /// </summary>
        public const int COMMONDEF_ENABLE = 1;
        public const int COMMONDEF_DISABLE = 0;
        /// <summary>
        /// Sex codes run from 0 to 4, with NONE at 0 as the unset value.
        /// </summary>
        public const int COMMONDEF_SEX_NONE = 0;
        public const int COMMONDEF_SEX_BOY = 1;
        public const int COMMONDEF_SEX_GIRL = 2;
        public const int COMMONDEF_SEX_COLO = 3;
        public const int COMMONDEF_SEX_ANIMAL = 4;
        /// <summary>
        /// Gift-day kinds run from 0 to 3. The reaction levels below put NONE at 0 and LV1 to LV5
        /// at 1 to 5, so each level's number equals its suffix.
        /// </summary>
        public const int COMMONDEF_PREZENTDAY_NORMAL = 0;
        public const int COMMONDEF_PREZENTDAY_FLLOWER = 1;
        public const int COMMONDEF_PREZENTDAY_THANKS = 2;
        public const int COMMONDEF_PREZENTDAY_BIRTHDAY = 3;
        public const int COMMONDEF_PREZENT_REACTION_NONE = 0;
        public const int COMMONDEF_PREZENT_REACTION_LV1 = 1;
        public const int COMMONDEF_PREZENT_REACTION_LV2 = 2;
        public const int COMMONDEF_PREZENT_REACTION_LV3 = 3;
        public const int COMMONDEF_PREZENT_REACTION_LV4 = 4;
        public const int COMMONDEF_PREZENT_REACTION_LV5 = 5;
        /// <summary>
        /// Reaction kinds run from 0 to 6 with NORMAL at 0. They overlap the reaction-level numbers
        /// above, so a stored value can only be read once its group is known.
        /// </summary>
        public const int COMMONDEF_PREZENT_RE_NORMAL = 0;
        public const int COMMONDEF_PREZENT_RE_DISLIKE = 1;
        public const int COMMONDEF_PREZENT_RE_LIKE = 2;
        public const int COMMONDEF_PREZENT_RE_REFUSE = 3;
        public const int COMMONDEF_PREZENT_RE_MILK = 4;
        public const int COMMONDEF_PREZENT_RE_SHAKE = 5;
        public const int COMMONDEF_PREZENT_RE_BOOK = 6;
        /// <summary>
        /// Affection levels rise unevenly: 0, 1, 5, 7, 10 for LV1 to LV5. LV3 sits four above LV2,
        /// and LV5 equals normal and select_low at 10.
        /// </summary>
        public const int COMMONDEF_AFFECTION_LV1 = 0;
        public const int COMMONDEF_AFFECTION_LV2 = 1;
        public const int COMMONDEF_AFFECTION_LV3 = 5;
        public const int COMMONDEF_AFFECTION_LV4 = 7;
        public const int COMMONDEF_AFFECTION_LV5 = 10;
        public const int COMMONDEF_AFFECTION_normal = 10;
        public const int COMMONDEF_AFFECTION_select_low = 10;
        /// <summary>
        /// select_high and propose both hold 50, five times select_low.
        /// </summary>
        public const int COMMONDEF_AFFECTION_select_high = 50;
        public const int COMMONDEF_AFFECTION_propose = 50;
        /// <summary>
        /// The five occasion amounts are each 30, and their names line up with the five INVITE
        /// codes, 0 to 4, further down.
        /// </summary>
        public const int COMMONDEF_AFFECTION_firework = 30;
        public const int COMMONDEF_AFFECTION_starynight = 30;
        public const int COMMONDEF_AFFECTION_MOON = 30;
        public const int COMMONDEF_AFFECTION_newyearseve = 30;
        public const int COMMONDEF_AFFECTION_anniversary = 30;
        /// <summary>
        /// The child-care amounts 5, 3 and 4 and talk at 2 are all well below the occasion amounts
        /// of 30.
        /// </summary>
        public const int COMMONDEF_AFFECTION_CHILD_MILK = 5;
        public const int COMMONDEF_AFFECTION_CHILD_SHAKE = 3;
        public const int COMMONDEF_AFFECTION_CHILD_PICTUREBOOK = 4;
        public const int COMMONDEF_AFFECTION_talk = 2;
        /// <summary>
        /// Quality points top out at 15. The weak point 5 and the specialty point 11 lie inside 0
        /// to 15, and LOW_QUALITY_POINT repeats the weak point's value of 5.
        /// </summary>
        public const int COMMONDEF_CROP_QUALITY_POINT_MAX = 15;
        public const int COMMONDEF_CROP_DAYS_MAX = 127;
        /// <summary>
        /// The watering bounds span 40 to 87.
        /// </summary>
        public const int COMMONDEF_CROP_WATERING_MIN = 40;
        public const int COMMONDEF_CROP_WATERING_MAX = 87;
        public const int COMMONDEF_BONUS_BASE = 100;
        public const int COMMONDEF_TREE_HARVEST_NUM_BASE = 5;
        public const int COMMONDEF_CROP_QUALITY_WEAK_POINT = 5;
        public const int COMMONDEF_CROP_QUALITY_SPECIALTY_POINT = 11;
        /// <summary>
        /// Both daily bonuses are 0, so adding them leaves a value unchanged. Of these four
        /// bonuses, only the seasonal weak bonus of -9 changes a result.
        /// </summary>
        public const int COMMONDEF_CROP_QUALITY_DAILY_WEAK_BONUS = 0;
        public const int COMMONDEF_CROP_QUALITY_DAILY_SPECIALTY_BONUS = 0;
        public const int COMMONDEF_CROP_QUALITY_SEASON_WEAK_BONUS = -9;
        public const int COMMONDEF_CROP_QUALITY_SEASON_SPECIALTY_BONUS = 0;
        /// <summary>
        /// The no-water adjustment spans -3 to -1, all negative. The low-quality, succession and
        /// daily bonuses further down are negative as well, at -1, -4 and -1.
        /// </summary>
        public const int COMMONDEF_CROP_NO_WATER_BONUS_MIN = -3;
        public const int COMMONDEF_CROP_NO_WATER_BONUS_MAX = -1;
        public const int COMMONDEF_CROP_LOW_QUALITY_POINT = 5;
        public const int COMMONDEF_CROP_LOW_QUALITY_BONUS = -1;
        public const int COMMONDEF_CROP_SUCCESSION_BONUS = -4;
        public const int COMMONDEF_CROP_DAILY_RATE = 7;
        public const int COMMONDEF_CROP_DAILY_BONUS = -1;
        /// <summary>
        /// Thirty days per month and four months per year give 120 days per year. A zero-based day
        /// count of 250, for example, splits into year 2 (250 / 120), month 0 ((250 % 120) / 30 =
        /// 10 / 30) and day 10 (10 % 30).
        /// </summary>
        public const int COMMONDEF_ONE_MONTH_PER_DAY = 30;
        public const int COMMONDEF_ONE_YEAR_PER_MONTH = 4;
        /// <summary>
        /// Month codes 0 to 3 double as seasons and always stay below ONE_YEAR_PER_MONTH.
        /// </summary>
        public const int COMMONDEF_MONTH_SPRING = 0;
        public const int COMMONDEF_MONTH_SUMMER = 1;
        public const int COMMONDEF_MONTH_AUTUMN = 2;
        public const int COMMONDEF_MONTH_WINTER = 3;
        /// <summary>
        /// Weekdays run from SUNDAY at 0 to SATURDAY at 6, so any day count modulo 7 lands in
        /// range.
        /// </summary>
        public const int COMMONDEF_SUNDAY = 0;
        public const int COMMONDEF_MONDAY = 1;
        public const int COMMONDEF_TUESDAY = 2;
        public const int COMMONDEF_WEDNESDAY = 3;
        public const int COMMONDEF_THURSDAY = 4;
        public const int COMMONDEF_FRIDAY = 5;
        public const int COMMONDEF_SATURDAY = 6;
        /// <summary>
        /// Map ground attributes run from 0 to 5, with NONE at 0.
        /// </summary>
        public const int COMMONDEF_MAP_ATTRIBUTETYPE_NONE = 0;
        public const int COMMONDEF_MAP_ATTRIBUTETYPE_GRASSLAND = 1;
        public const int COMMONDEF_MAP_ATTRIBUTETYPE_THINMEADOW = 2;
        public const int COMMONDEF_MAP_ATTRIBUTETYPE_WETLAND = 3;
        public const int COMMONDEF_MAP_ATTRIBUTETYPE_WASTELAND = 4;
        public const int COMMONDEF_MAP_ATTRIBUTETYPE_SANDYLAND = 5;
        /// <summary>
        /// Growth has seven stages, from SEED at 0 to HARVEST at 6. The four DURING stages are
        /// contiguous at 2 to 5, so DURING_1 + n gives DURING_(n+1) for n from 0 to 3.
        /// </summary>
        public const int COMMONDEF_GROWTH_LEVEL_SEED = 0;
        public const int COMMONDEF_GROWTH_LEVEL_GERMINATION = 1;
        public const int COMMONDEF_GROWTH_LEVEL_DURING_1 = 2;
        public const int COMMONDEF_GROWTH_LEVEL_DURING_2 = 3;
        public const int COMMONDEF_GROWTH_LEVEL_DURING_3 = 4;
        public const int COMMONDEF_GROWTH_LEVEL_DURING_4 = 5;
        public const int COMMONDEF_GROWTH_LEVEL_HARVEST = 6;
        /// <summary>
        /// Directions go TOP, RIGHT, BOTTOM, LEFT as 0 to 3, a clockwise order, and DIR_MAX 4 is
        /// their count. So (d + 1) % 4 is the next one clockwise and (d + 2) % 4 the opposite side;
        /// for example, RIGHT 1 maps to LEFT 3.
        /// </summary>
        public const int COMMONDEF_DIR_TOP = 0;
        public const int COMMONDEF_DIR_RIGHT = 1;
        public const int COMMONDEF_DIR_BOTTOM = 2;
        public const int COMMONDEF_DIR_LEFT = 3;
        public const int COMMONDEF_DIR_MAX = 4;
        /// <summary>
        /// Festival kinds run from 0 to 2, and RANK_MAX 3 is a separate limit beside them.
        /// </summary>
        public const int COMMONDEF_FESTIVAL_FISHING = 0;
        public const int COMMONDEF_FESTIVAL_COOKING = 1;
        public const int COMMONDEF_FESTIVAL_DOGRACE = 2;
        public const int COMMONDEF_FESTIVAL_RANK_MAX = 3;
        public const int COMMONDEF_INVITE_FIREWORKS = 0;
        public const int COMMONDEF_INVITE_STARYNIGHT = 1;
        public const int COMMONDEF_INVITE_MOON = 2;
        public const int COMMONDEF_INVITE_NEWYEARSEVE = 3;
        public const int COMMONDEF_INVITE_ANNIVERSARY = 4;
        public const int COMMONDEF_RECORD_STATE_ROM = 0;
        public const int COMMONDEF_RECORD_STATE_DLC_NONE = 1;
        public const int COMMONDEF_RECORD_STATE_DLC_EXIST = 2;
        /// <summary>
        /// Child growth runs BABE1 to BABE4 at 0 to 3 and CHILD at 4, so any value of 4 or more is
        /// past all four baby stages.
        /// </summary>
        public const int COMMONDEF_CHILD_GROWTH_BABE1 = 0;
        public const int COMMONDEF_CHILD_GROWTH_BABE2 = 1;
        public const int COMMONDEF_CHILD_GROWTH_BABE3 = 2;
        public const int COMMONDEF_CHILD_GROWTH_BABE4 = 3;
        public const int COMMONDEF_CHILD_GROWTH_CHILD = 4;
        /// <summary>
        /// Character types run from 0 to 5 with NONE at 0, and clothes sets below also run from 0
        /// to 5.
        /// </summary>
        public const int COMMONDEF_CTYPE_NONE = 0;
        public const int COMMONDEF_CTYPE_PLAYER = 1;
        public const int COMMONDEF_CTYPE_NPC = 2;
        public const int COMMONDEF_CTYPE_ANIMAL = 3;
        public const int COMMONDEF_CTYPE_PET = 4;
        public const int COMMONDEF_CTYPE_INSECT = 5;
        public const int COMMONDEF_CLOTHES_NORMAL = 0;
        public const int COMMONDEF_CLOTHES_WEDDING = 1;
        public const int COMMONDEF_CLOTHES_SUMMER = 2;
        public const int COMMONDEF_CLOTHES_AUTUMN = 3;
        public const int COMMONDEF_CLOTHES_WINTER = 4;
        public const int COMMONDEF_CLOTHES_HOTSPRING = 5;
        /// <summary>
        /// The ambient sound-effect interval is bounded by 8 and 12.
        /// </summary>
        public const int COMMONDEF_SNDENV_SE_MIN_INTERVAL = 8;
        public const int COMMONDEF_SNDENV_SE_MAX_INTERVAL = 12;
        public const int COMMONDEF_BAG_ITEM_INDEX_MAX = 99;
        /// <summary>
        /// MONEY_MAX is the largest seven-digit number, 9,999,999.
        /// </summary>
        public const int COMMONDEF_MONEY_MAX = 9999999;
        public const int COMMONDEF_NPC_AFFECTION_MAX = 1000;
        /// <summary>
        /// RECORD_MAX_TOTAL, 2,000,000,000, sits just under int's maximum of 2,147,483,647. A total
        /// capped at it still fits an int, but adding two values near it before capping would
        /// overflow.
        /// </summary>
        public const int COMMONDEF_SYSTEM_RECORD_MAX = 1000000;
        public const int COMMONDEF_SYSTEM_RECORD_MAX_TOTAL = 2000000000;
        /// <summary>
        /// Zoom cell bounds run from 17 to 31, and the event minimum of 12 lies below the normal
        /// minimum.
        /// </summary>
        public const int COMMONDEF_SYSTEM_ZOOMMINCEL = 17;
        public const int COMMONDEF_SYSTEM_ZOOMMAXCEL = 31;
        public const int COMMONDEF_SYSTEM_ZOOMMINCEL_EVENT = 12;
        public const int COMMONDEF_SYSTEM_saveSlotCount = 3;
        /// <summary>
        /// powerBerryAddPoint and staggerEventThreshold share the value 2000 but are separate
        /// settings.
        /// </summary>
        public const int COMMONDEF_SYSTEM_powerBerryAddPoint = 2000;
        public const int COMMONDEF_SYSTEM_staggerEventThreshold = 2000;
        public const int COMMONDEF_SYSTEM_cookingFestivalPointRate = 10;
        /// <summary>
        /// The talk distance for a sick animal, 100, is larger than the 60 for a healthy one and
        /// smaller than the 120 for an NPC.
        /// </summary>
        public const int COMMONDEF_SYSTEM_talkDistance_NPC = 120;
        public const int COMMONDEF_SYSTEM_talkDistance_Animal = 60;
        public const int COMMONDEF_SYSTEM_talkDistance_Animal_Sick = 100;
        public const int COMMONDEF_SYSTEM_hotSpring_Interval = 10000;
        public const int COMMONDEF_SYSTEM_hotSpring_Point = 1000;
        public const int COMMONDEF_SYSTEM_catFondle_Point = 1000;
        public const int COMMONDEF_SYSTEM_fishing_pointRange = 3;
        public const int COMMONDEF_SYSTEM_fishing_hittingTime = 1500;
        /// <summary>
        /// The nibble count is bounded by 2 and 5.
        /// </summary>
        public const int COMMONDEF_SYSTEM_fishing_minNibbleCount = 2;
        public const int COMMONDEF_SYSTEM_fishing_maxNibbleCount = 5;
        /// <summary>
        /// Eleven gauge thresholds rise from 0 to 1000, and the last equals NPC_AFFECTION_MAX, so
        /// they cover the whole affection range. A value of 500, for example, is at or above
        /// threshold7 (490) and below threshold8 (690).
        /// </summary>
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold1 = 0;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold2 = 10;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold3 = 50;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold4 = 140;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold5 = 240;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold6 = 390;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold7 = 490;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold8 = 690;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold9 = 790;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold10 = 890;
        public const int COMMONDEF_SYSTEM_favRateGaugeThreshold11 = 1000;
        public const int COMMONDEF_MULTIPLAY_Time = 6;
        /// <summary>
        /// The four condition types 0 to 3 pair with rates 0, 50, 100 and 150, so each rate equals
        /// its type times 50.
        /// </summary>
        public const int COMMONDEF_CONDITION_TYPE_VERYGOOD = 0;
        public const int COMMONDEF_CONDITION_TYPE_GOOD = 1;
        public const int COMMONDEF_CONDITION_TYPE_BAD = 2;
        public const int COMMONDEF_CONDITION_TYPE_VERYBAD = 3;
        public const int COMMONDEF_CONDITION_RATE_VERYGOOD = 0;
        public const int COMMONDEF_CONDITION_RATE_GOOD = 50;
        public const int COMMONDEF_CONDITION_RATE_BAD = 100;
        public const int COMMONDEF_CONDITION_RATE_VERYBAD = 150;
        /// <summary>
        /// House None is -1, below the valid house indices 0 to 2.
        /// </summary>
        public const int COMMONDEF_HOUSE_None = -1;
        public const int COMMONDEF_HOUSE_MyHouse = 0;
        public const int COMMONDEF_HOUSE_AnimalHouse = 1;
        public const int COMMONDEF_HOUSE_BirdHouse = 2;
        public const int COMMONDEF_ANIMALHOUSE_COUNT_MAX = 3;
        /// <summary>
        /// Face codes run from 0 to 11, with NONE placed after them at 12 rather than at 0 as in
        /// most groups.
        /// </summary>
        public const int COMMONDEF_CHARAFACE_NORMAL = 0;
        public const int COMMONDEF_CHARAFACE_SERIOUS = 1;
        public const int COMMONDEF_CHARAFACE_SMILE = 2;
        public const int COMMONDEF_CHARAFACE_ANGRY = 3;
        public const int COMMONDEF_CHARAFACE_SAD = 4;
        public const int COMMONDEF_CHARAFACE_SARPRISE = 5;
        public const int COMMONDEF_CHARAFACE_AMAZED = 6;
        public const int COMMONDEF_CHARAFACE_DISAPPOINTED = 7;
        public const int COMMONDEF_CHARAFACE_INEVITABLE = 8;
        public const int COMMONDEF_CHARAFACE_SHY = 9;
        public const int COMMONDEF_CHARAFACE_SLEEP = 10;
        public const int COMMONDEF_CHARAFACE_DOWN = 11;
        public const int COMMONDEF_CHARAFACE_NONE = 12;
        /// <summary>
        /// The two bust-up positions lie 654 apart. The placement codes NONE, LEFT and RIGHT are 0
        /// to 2.
        /// </summary>
        public const int COMMONDEF_BUSTUP_POS_LEFT = -292;
        public const int COMMONDEF_BUSTUP_POS_RIGHT = 362;
        public const int COMMONDEF_BUSTUP_DISTANCE = 700;
        public const int COMMONDEF_BUSTUP_NONE = 0;
        public const int COMMONDEF_BUSTUP_LEFT = 1;
        public const int COMMONDEF_BUSTUP_RIGHT = 2;
        /// <summary>
        /// TALK_end and TALK_NAME_none both equal 1, although they belong to different groups.
        /// </summary>
        public const int COMMONDEF_TALK_end = 1;
        public const int COMMONDEF_TALK_NAME_set = 0;
        public const int COMMONDEF_TALK_NAME_none = 1;
        public const int COMMONDEF_TALK_NAME_question = 2;
        public const int COMMONDEF_TW_STATE_END = 0;
        public const int COMMONDEF_TW_STATE_COUNTOVER = 1;
        public const int COMMONDEF_TW_STATE_KEYWAIT = 2;
        public const int COMMONDEF_TW_STATE_WINDOWOPEN = 3;
        public const int COMMONDEF_TW_STATE_WINDOWCLOSE = 4;
        public const int COMMONDEF_TW_STATE_EVWAIT = 5;
        public const int COMMONDEF_TW_STATE_BUSTUPMOTION = 6;
        public const int COMMONDEF_TW_STATE_BUSTUPSLIDE = 7;
        public const int COMMONDEF_TW_STATE_NEXTMESSAGE = 8;
        public const int COMMONDEF_TW_STATE_STAND = 9;
        /// <summary>
        /// Trader kinds run from 0 to 10, eleven in all.
        /// </summary>
        public const int COMMONDEF_TRADER_GENERAL = 0;
        public const int COMMONDEF_TRADER_FLOWER = 1;
        public const int COMMONDEF_TRADER_FOOD = 2;
        public const int COMMONDEF_TRADER_COMBINE = 3;
        public const int COMMONDEF_TRADER_SHIPPINGBOX = 4;
        public const int COMMONDEF_TRADER_ANIMAL = 5;
        public const int COMMONDEF_TRADER_KITCHEN = 6;
        public const int COMMONDEF_TRADER_REFRIGERATOR = 7;
        public const int COMMONDEF_TRADER_STORAGE = 8;
        public const int COMMONDEF_TRADER_BUILD = 9;
        public const int COMMONDEF_TRADER_SEASIDE = 10;
        public const int COMMONDEF_RECIPE_FOOD = 0;
        public const int COMMONDEF_RECIPE_FERTILIZER = 1;
        public const int COMMONDEF_RECIPE_BAIT = 2;
        /// <summary>
        /// MILL and WINDMILL both equal 3. A C# switch can't list both as case labels, since
        /// duplicate case values are rejected, and either name selects the same branch.
        /// </summary>
        public const int COMMONDEF_RECIPE_MILL = 3;
        public const int COMMONDEF_RECIPE_WINDMILL = 3;
        public const int COMMONDEF_RECIPE_SHOPBUILDING = 4;
        public const int COMMONDEF_SHOPBUILDTYPE_NORMAL = 0;
        public const int COMMONDEF_SHOPBUILDTYPE_SINGLE = 1;
        public const int COMMONDEF_SHOPBUILDTYPE_UPGRAD = 2;
        public const int COMMONDEF_LIVESTOCK_HARVESTTYPE_NONE = 0;
        public const int COMMONDEF_LIVESTOCK_HARVESTTYPE_MILK = 1;
        public const int COMMONDEF_LIVESTOCK_HARVESTTYPE_WOOL = 2;
        public const int COMMONDEF_LIVESTOCK_HARVESTTYPE_EGG = 3;
        /// <summary>
        /// Each MAXGRID value of 9 equals its matching LEVEL value of 3 squared.
        /// </summary>
        public const int COMMONDEF_ACTION_MAXGRID_SEED = 9;
        public const int COMMONDEF_ACTION_MAXGRID_HARVEST = 9;
        public const int COMMONDEF_ACTION_MAXGRID_MANURE = 9;
        public const int COMMONDEF_ACTION_LEVEL_SEED = 3;
        public const int COMMONDEF_ACTION_LEVEL_HARVEST = 3;
        public const int COMMONDEF_ACTION_LEVEL_MANURE = 3;
        public const int COMMONDEF_RECORD_TYPE_TOTAL = 0;
        public const int COMMONDEF_RECORD_TYPE_MAX = 1;
        public const int COMMONDEF_RECORD_TYPE_DISCOVERY = 2;
        /// <summary>
        /// Motions run from 0 to 14. The event actions are contiguous from 10, so EV_ACT00 + n
        /// gives EV_ACT0n for n from 0 to 4.
        /// </summary>
        public const int COMMONDEF_MOTION_STAND = 0;
        public const int COMMONDEF_MOTION_WALK = 1;
        public const int COMMONDEF_MOTION_RAN = 2;
        public const int COMMONDEF_MOTION_MEAL = 3;
        public const int COMMONDEF_MOTION_EXULT = 4;
        public const int COMMONDEF_MOTION_SLEEP = 5;
        public const int COMMONDEF_MOTION_CARRY = 6;
        public const int COMMONDEF_MOTION_CARRY_STAND = 7;
        public const int COMMONDEF_MOTION_RIDING = 8;
        public const int COMMONDEF_MOTION_TALK = 9;
        public const int COMMONDEF_MOTION_EV_ACT00 = 10;
        public const int COMMONDEF_MOTION_EV_ACT01 = 11;
        public const int COMMONDEF_MOTION_EV_ACT02 = 12;
        public const int COMMONDEF_MOTION_EV_ACT03 = 13;
        public const int COMMONDEF_MOTION_EV_ACT04 = 14;
        public const int COMMONDEF_QUEST_PRIZE_TYPE_NONE = 0;
        public const int COMMONDEF_QUEST_PRIZE_TYPE_ITEM = 1;
        public const int COMMONDEF_QUEST_PRIZE_TYPE_FLAG = 2;
        public const int COMMONDEF_QUEST_PRIZE_TYPE_MONEY = 3;
        /// <summary>
        /// Achievement ranks are numbered so that PLATINUM is 0 and BRONZE is 3.
        /// </summary>
        public const int COMMONDEF_ACHIV_PLATINUM = 0;
        public const int COMMONDEF_ACHIV_GOLD = 1;
        public const int COMMONDEF_ACHIV_SILVER = 2;
        public const int COMMONDEF_ACHIV_BRONZE = 3;
        /// <summary>
        /// Record unit types run from 0 to 8, with NONE at 0.
        /// </summary>
        public const int COMMONDEF_RECORD_UNITTYPE_NONE = 0;
        public const int COMMONDEF_RECORD_UNITTYPE_MONEY = 1;
        public const int COMMONDEF_RECORD_UNITTYPE_TIME = 2;
        public const int COMMONDEF_RECORD_UNITTYPE_COUNT = 3;
        public const int COMMONDEF_RECORD_UNITTYPE_KIND = 4;
        public const int COMMONDEF_RECORD_UNITTYPE_SIZE = 5;
        public const int COMMONDEF_RECORD_UNITTYPE_POPULARITY = 6;
        public const int COMMONDEF_RECORD_UNITTYPE_FLOOR = 7;
        public const int COMMONDEF_RECORD_UNITTYPE_PERCENT = 8;
        /// <summary>
        /// RECORD_SIZE is 0, in step with the struct having no instance fields.
        /// </summary>
        public const int RECORD_SIZE = 0;
    }
}
