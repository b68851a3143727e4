/*
 * Draws two IMGUI pop-up windows for a publishing-business game. The information window shows
 * records, a paged book list with per-book details, publisher statistics, sales charts and goals.
 * The management window handles staff hiring, strategy cards, price and supply-ratio changes,
 * office upgrades, and stock disposal, loans and repayment. OnGUI shows a window only while its
 * public open flag is set and Application.genuine is true; GUI.Window then calls InfoWin or
 * AdminWin, which choose what to draw from step fields (infoStep, adminStep, adminStep2, fundStep)
 * that buttons change between frames. Management actions write straight into the Publisher taken
 * from PublisherManager in Start and call Hiring, RunStratCard and
 * PublisherManager.CalculMonthlyCost, while text comes from parallel Korean, English and Chinese
 * arrays.
 */
using UnityEngine;

public class SubWindow2 : MonoBehaviour {
    /// <summary>
    /// Strings for the active language, filled by SetLang from one of the three arrays below and
    /// read by index: gmstr[0] is close, gmstr[8] the currency unit, gmstr[9] and [10] yes and no,
    /// gmstr[11] previous step.
    /// </summary>
    private string[] gmstr = new string[67];
    /// <summary>
    /// Korean, English and Chinese strings kept in the same order, so an index means the same text
    /// in all three; an entry must be added or removed in all three arrays together or later
    /// indexes shift.
    /// </summary>
    private string[] gmKor = new string[] { "창닫기", "경영기획", "각종정보", "도서 정보", "출판사 정보", "주문 및 판매량 정보", "이 정보차트는 유료버전에서만 볼 수 있습니다.", "목표 및 실적 정보", "원", "예", "아니오", "이전단계", "다음단계", "장르", "광고횟수", "총판매량", "재고수", "상세정보 보기", " 페이지", "이전페이지", "다음페이지", "이전도서", "다음도서", "취소", "고용", "실행", "확인", "닫기", "월별 판매량 모아보기", "주별 판매량 모아보기", "[개별 도서의 판매량 및 주문량]\n도서선택후 정보확인 버튼 터치", "정보확인", "게임 목표 : 게임시간 18개월안에 자산 200억원\n\n(아래의 보상은 유료버전에서만 획득가능합니다)", "각 업무별 직원은 최대 4명까지만 고용할 수 있습니다.", " 스태프를 고용했습니다.", "현재 직원의 수가 사무실의 수용한계치에 도달했습니다. 더 고용하려면 먼저 사무실을 업그레이드 하세요.", "[경영 전략카드] (유료버전 전용)", "이 기능은 유료버전에서만 사용할 수 있습니다.", "경영기획 직원의 수가 모자라 이 카드를 실행할 수 없습니다.", "이 전략카드는 이미 실행중입니다. 쿨타임이 끝난 후 다시 실행 가능합니다.", " 전략카드를 실행합니다.", "[책 가격 설정 및 공급율 조정]", "공급율(서점에 주는 가격의 정가대비율) 일괄변경 : ", "모든 발행한 책의 가격(정가) 일괄변경", "가격", "공급율", "변경", "가격 변경", "공급율 변경", "[사무실 업그레이드]", "업그레이드 하시겠습니까?", "사무실이 최대 레벨에 도달했습니다.", "자금이 부족하여 업그레이드를 할 수 없습니다.", "전략 카드의 효과로 비용이 감소했습니다.", "[자금 조달 및 상환]", "대출시 대출기간은 1년이며 매월마다 원금과 이자를 갚아나가게 됩니다.", "모든 책을 처분하시겠습니까?", "책 재고 긴급처분은 한달에 한번만 사용할 수 있습니다.", "상환할 대출을 선택하세요.", "대출", "무료버전에서는 사용할 수 없는 대출입니다.", "해당 대출이 승인되었고 선이자 5%를 제외한 금액이 입금되었습니다.", "해당 대출이 승인되었고 대출금이 입금되었습니다.", "이미 해당 대출이 실행중입니다. 다시 대출받으려면 먼저 대출금을 전액 상환해야 합니다.", "책 제작라인이 1개 증가했습니다.", "명", "권" };
    private string[] gmEng = new string[] { "Close", "Business planning", "Informations", "Book Information", "Publisher Information", "Sales Information", "This chart can be seen at only in paid version.", "Objective and Achievement", "won", "Yes", "No", "Previous Step", "Next Step", "Genre", "Ad number", "Total sales", "Stock", "Detail information", "Page", "Previous Page", "Next Page", "Previous Book", "Next Book", "Cancel", "Hire", "Execute", "Confirm", "Close", "Monthly sales of all books", "Weekly sales of all books", "[Each book's sales and orders]\nSelect book and touch Information button", "Information", "Game's goal : Make 200 eok won within 18 months\n\n(Below's rewards are only obtainable at paid version)", "You can hire up to 4 staffs per each work division.", " staff was hired.", "Your staff's number reached maximum acceptance of office. Upgrade office first to hire more staff.", "[Administration strategic card] (Paid version only)", "This feature is usable only in paid version.", "You can't execute this card because of short business plan staff", "This strategic card is already in execution. You can run again after cooltime is over.", " strategic card start execution.", "[Price and Supply ratio setting]", "Supply ratio batch changing : ", "All published book's price batch changing", "Price", "Supply Ratio", "Change", "Price change", "Supply ratio change", "[Upgrade Office]", "Will you upgrade?", "Office's level reached at max level.", "You can't upgrade because of lack of cash.", "Cost reduced by strategic card.", "[Financing and Reimbursement]", "Loan period is 1 year and you will pay principal and interest monthly.", "Will you sell all of your book's stock?", "Disposal of all book's stock can only be executed once in a month.", "Select loan to redeem.", "Loan", "This loan can't be used in free version.", "Loan is approved and cash is deposited excluding 5% interest paid in advance.", "Loan is approved and cash is deposited.", "The loan is already given. You should redeem first to lend again.", "Book producing line was increased.", "person", "copies" };
    private string[] gmChi = new string[] { "关闭", "商业策划", "信息", "书籍信息", "发行商信息", "销售信息", "该表格仅完整版可见。", "目标与成就", "元", "是", "否", "上一步", "下一步", "类型", "广告数", "总销量", "库存", "详细信息", "页数", "上一页", "下一页", "上一本书", "下一本书", "取消", "聘用", "执行", "确认", "关闭", "所有书籍的每月销量", "所有书籍的每周销量", "[每本书的销量和订单]\n选择图书然后点击信息按钮", "信息", "游戏目标:在18个月内盈利200亿元\n\n(以下奖励在完整版中)", "每个部门可以聘用4个员工", "员工已被聘用", "你的办公司员工已满员. 请先升级办公室来聘用更多的员工.", "[管理策略] (需付费)", "该功能需付费购买.", "因为缺少商业策划员工, 无法使用该卡牌.", "该卡牌正在使用中, 请在冷却时间结束后再次使用.", "卡牌生效.", "[价格和分成设定]", "批量修改分成: ", "修改所有已发行的书籍价格", "价格", "分成", "修改", "修改价格", "修改分成", "[升级办公室]", "要升级吗?", "办公室已升至最高等级.", "资金短缺, 无法升级.", "卡牌降低了成本", "[筹资和报销]", "贷款期限是1年, 你要每月偿还本金和利息.", "要卖出所有库存书籍吗？ ", "每月只有一次机会清仓, 处理掉所有书籍的库存.", "选择贷款来赎回.", "贷款", "免费版本中无法使用该贷款.", "贷款批准并存入现金, 不包括预付的5%利息.", "贷款批准并存入现金.", "已贷过款. 你要先还清贷款才能再次借贷.", "图书生产线已添加.", "人", "份" };
    /// <summary>
    /// The one kept instance, set by Awake and returned by Instance().
    /// </summary>
    private static SubWindow2 instance;
    private BookMarket bm;
    private GameManager gm;
    private Rect popWinRect1 = new Rect(Screen.width * 0.02f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.5f);
    /// <summary>
    /// Management window rect. Its sizes are fractions of the screen read when the field
    /// initializers run, so a later resolution change does not resize it.
    /// </summary>
    private Rect popWinRect2 = new Rect(Screen.width * 0.02f, Screen.height * 0.2f, Screen.width * 0.8f, Screen.height * 0.8f);
    /// <summary>
    /// Information window rect, the tallest of the three at 90% of the screen height; InfoWin lays
    /// out its contents as fractions of this rect.
    /// </summary>
    private Rect popWinRect3 = new Rect(Screen.width * 0.02f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.9f);

    /// <summary>
    /// Information window screen: 1 menu, 2 book list, 3 publisher statistics, 4 charts, 5 goals, 6
    /// one book's details.
    /// </summary>
    public int infoStep = 1;
    /// <summary>
    /// Eight grid labels shared by the chart picker and the price list; each fill writes all eight
    /// slots.
    /// </summary>
    private string[] selOwnStr = new string[8];
    /// <summary>
    /// Fifteen goals in the order of GameManager.achieveBool; rewardStr and the English and Chinese
    /// goal and reward arrays follow the same order, and InfoWin reads all of them with one index.
    /// </summary>
    private string[] objectiveStr = new string[] { "총 판매량 20만부 달성", "총 판매량 100만부 달성", "총 판매량 300만부 달성", "총 판매량 500만부 달성", "매니아수 200명 달성", "매니아수 1000명 달성", "매니아수 2000명 달성", "매니아수 5000명 달성", "책 한권의 판매량 5만부 달성", "책 한권의 판매량 20만부 달성", "책 한권의 판매량 50만부 달성", "책 한권의 판매량 150만부 달성", "60일 내에 자산 1억원 달성", "180일 내에 자산 10억원 달성", "300일 내에 자산 100억원 달성" };
    private string[] rewardStr = new string[] { "출판사 명성치+50", "최대고용가능 직원수 1증가", "상금 3천만원", "트로피 배지 획득", "출판사 명성치+50", "상금 2천만원", "모든 책의 광고지수+30", "수상 배지 획득", "상금 천만원", "매니아수+30", "출판사 명성치+200", "스타 배지 획득", "상금 천만원", "모든 책의 광고지수+50", "정복자 배지 획득" };
    private string[] objectiveStrEng = new string[] { "Total sales of 20 man copies", "Total sales of 100 man copies", "Total sales of 300 man copies", "Total sales of 500 man copies", "Mania number 200 people", "Mania number 1000 people", "Mania number 2000 people", "Mania number 5000 people", "One book's sales 5 man copies", "One book's sales 20 man copies", "One book's sales 50 man copies", "One book's sales 150 man copies", "Cash 1 eok won within 60 days", "Cash 10 eok won within 180 days", "Cash 100 eok won within 300 days" };
    private string[] rewardStrEng = new string[] { "Publisher's fame+50", "Staff limit +1", "Prize 3000 man won", "Earn trophy badge", "Publisher's fame+50", "Prize 2000 man won", "All book's ad index+30", "Earn award badge", "Prize 1000 man won", "Mania+30", "Publisher's fame+200", "Earn star badge", "Prize 1000 man won", "All book's ad index+50", "Earn conqueror badge" };
    private string[] objectiveStrChi = new string[] { "总销量达到20万本 ", "总销量达到100万本 ", "总销量达到300万本", "总销量达到500万本 ", "粉丝人数达到200人", "粉丝人数达到1000人", "粉丝人数达到2000人", "粉丝团人数达到5000人", "单本销量达到5万本", "单本销量达到20万本", "单本销量达到50万本", "单本销量达到150万本", "60天内赚到1亿元", "180天内赚到10亿元", "300天内赚到100亿元" };
    private string[] rewardStrChi = new string[] { "知名度+50", "员工上限 +1", "奖励3000万元 ", "获得赢家奖章", "知名度+50", "奖励2000万元 ", "所有书籍的广告指数+30", "获得土豪勋章", "奖励1000万元", "粉丝+30", "知名度+200", "获得明星勋章", "奖励1000万元", "所有书籍的广告指数+50", "获得霸气勋章" };
    /// <summary>
    /// Book-list page for step 2, starting at 1; page p covers bookList indices 5p - 5 to 5p - 1.
    /// </summary>
    private int pageNum = 1;
    public float coverImgSpace = 50;
    public float nameSpace = 30;
    public float coverWidth = 50;
    public float coverHeight = 100;
    /// <summary>
    /// Cover width and height and the gap between label pairs in the book list, as fractions of the
    /// information window.
    /// </summary>
    public float coverWidthAdj = 0.2f;
    public float coverHeightAdj = 0.2f;
    public float spaceAdj = 0.2f;

    /// <summary>
    /// The player's publisher, replaced in Start by PublisherManager.myPub; every management action
    /// reads and writes this object.
    /// </summary>
    [SerializeField]
    public Publisher pub;
    /// <summary>
    /// Cached SubWindow used to raise popup messages.
    /// </summary>
    private SubWindow sub1;
    /// <summary>
    /// Office sprite whose image and size are replaced by an office upgrade.
    /// </summary>
    public OTSprite mainoffImg;
    /// <summary>
    /// Flags OnGUI reads each frame to decide which window to draw; they are set from outside and
    /// cleared by the close buttons.
    /// </summary>
    public bool openAdminWin;
    public bool openInfoWin;
    public bool openStaffWin;
    public GUISkin subwinSkin;
    [DoNotSerialize]
    public GUIStyle subwinStyle;
    /// <summary>
    /// Which row of the current book-list page was opened, stored as 5 for the first row down to 1
    /// for the fifth, so pageNum * 5 - bookNumOrder gives its bookList index.
    /// </summary>
    private byte bookNumOrder;
    [DoNotSerialize]
    public GUIStyle objecStyle;
    [DoNotSerialize]
    public GUIStyle rewardStyle;

    /// <summary>
    /// Earned and not-earned textures for the four goals whose reward is a badge.
    /// </summary>
    public Texture2D trophyBadgeNone, trophyBadge, appleBadgeNone, appleBadge, secretBadgeNone, secretBadge, conqBadgeNone, conqBadge;

    /// <summary>
    /// Offer labels for the chosen loan, rebuilt every frame on the loan screen; the asset-based
    /// bank offers use only the first array, whatever the language.
    /// </summary>
    private string[] fundAmtStr = new string[0];
    private string[] fundAmtStrEng = new string[0];
    private string[] fundAmtStrChi = new string[0];
    /// <summary>
    /// Amount of each offer, in the same order as its labels; fundAmt indexes it and the chosen
    /// amount is what a new loan pays out.
    /// </summary>
    private long[] fundAmtInt = new long[0];
    /// <summary>
    /// Yearly interest rate in percent for each loan type, indexed by fundType - 1.
    /// </summary>
    private float[] interestFloat = new float[] { 7.5f, 15f, 39f, 350f };
    /// <summary>
    /// Early repayment fee in percent for each loan type, in the same order as interestFloat.
    /// </summary>
    private float[] interestFloatRefund = new float[] { 1.5f, 3f, 7f, 10f };
    /// <summary>
    /// Whether each loan type is active, indexed by loan type - 1; a type cannot be borrowed again
    /// while its flag is set.
    /// </summary>
    public bool[] fundBool = new bool[4];
    /// <summary>
    /// Lender labels for the repayment grid, in loan-type order, so the grid index equals the
    /// fundBool index.
    /// </summary>
    private string[] refundStr = new string[] { "<b><color=#BB00FF>14차원 은행</color></b>\n(제1금융권)", "<b><color=#BB00FF>14차원 저축은행</color></b>\n(제2금융권)", "<b><color=#BB00FF>14 and Cash</color></b>\n(합법적 사금융)", "<b><color=#BB00FF>뒷세계 사채</color></b>\n(불법적 사금융)" };
    private string[] refundStrEng = new string[] { "<b><color=#BB00FF>14Dimension Bank</color></b>", "<b><color=#BB00FF>14Dimension savings Bank</color></b>", "<b><color=#BB00FF>14 and Cash</color></b>\n(Legal private loan)", "<b><color=#BB00FF>Underworld private loan</color></b>\n(Illegal private loan)" };
    private string[] refundStrChi = new string[] { "<b><color=#BB00FF>瑞士银行</color></b>", "<b><color=#BB00FF>本土银行</color></b>", "<b><color=#BB00FF>土豪借贷</color></b>\n(合法私人借贷)", "<b><color=#BB00FF>地下钱庄</color></b>\n(非法私人借贷)" };
    /// <summary>
    /// Funds screen: 1 option list, 2 the chosen option.
    /// </summary>
    private int fundStep = 1;
    /// <summary>
    /// The six fund options in fundType order: stock disposal, the four loans, then repayment.
    /// </summary>
    private string[] fundStr = new string[] { "<b><color=#BB00FF>책 재고 긴급처분</color></b>\n정상 소비자 가격의 30%에 모든 책의 재고 처분\n한달에 한번만 가능", "<b><color=#BB00FF>14차원 은행</color></b>\n(제1금융권)\n담보요구, 명성 악영향 없음, 낮은 이자율(연 7.5%), 최대 2천만원까지", "<b><color=#BB00FF>14차원 저축은행</color></b>\n(제2금융권)\n담보요구, 명성 악영향 있음, 비교적 높은 이자율(연 15%), 최대 3천만원까지", "<b><color=#BB00FF>(유료전용)14 and Cash</color></b>\n(합법적 사금융)\n담보요구없음, 명성 악영향 있음, 높은 이자율(연 39%)", "<b><color=#BB00FF>(유료전용) 뒷세계 사채</color></b>\n(불법적 사금융)\n선이자5%, 담보요구없음, 명성 악영향 없음, 높은 이자율(연 350%)", "<b><color=#BB00FF>대출액 상환</color></b>" };
    private string[] fundStrEng = new string[] { "<b><color=#BB00FF>Book stock disposal</color></b>\nDispose all book's stock at 30% of normal price\nUsable once in a month", "<b><color=#BB00FF>14Dimension Bank</color></b>\nRequire security, No influence to fame, Low interest(yearly 7.5%), Up to 2000 man won", "<b><color=#BB00FF>14Dimension savings Bank</color></b>\nRequire security, Bad influence to fame, Higher interest(yearly 15%), Up to 3000 man won", "<b><color=#BB00FF>(Paid version)14 and Cash</color></b>\n(Legal private loan)\nUnsecured, Bad influence to fame, Higher interest(yearly 39%)", "<b><color=#BB00FF>(Paid version) Underworld private loan</color></b>\n(Illegal private loan)\nAdvance interest 5%, Unsecured, No influence to fame, Highest interest(yearly 350%)", "<b><color=#BB00FF>Redemption of the loan</color></b>" };
    private string[] fundStrChi = new string[] { "<b><color=#BB00FF>清仓处理</color></b>\n以正常价格的30%处理掉所有库存\n每月只能使用一次", "<b><color=#BB00FF>瑞士银行</color></b>\n需要担保人,对知名度没有影响,年利率7.5%,额度2000万元", "<b><color=#BB00FF>本土银行</color></b>\n需要担保人, 对知名度有负面影响, 年利率15%, 额度3000万元 ", "<b><color=#BB00FF>(完整版本)土豪借贷</color></b>\n(合法私人借贷)\n无需担保人,对知名度有负面影响,年利率39%", "<b><color=#BB00FF>(完整版本) 地下钱庄 </color></b>\n(非法私人借贷)\n预付利息5%, 无需担保人, 对知名度没有影响,年利率350%", "<b><color=#BB00FF>偿还贷款</color></b>" };
    /// <summary>
    /// Lender names copied into each new Loan, indexed by fundType - 1.
    /// </summary>
    private string[] fundName = new string[] { "14Dimension Bank", "14Dimension savings Bank", "14 and Cash", "Underworld private loan" };
    private string[] fundNameKor = new string[] { "14차원 은행", "14차원 저축은행", "14 and Cash", "뒷세계 사채" };
    private string[] fundNameChi = new string[] { "瑞士银行", "本土银行", "土豪借贷", "地下钱庄" };
    /// <summary>
    /// Selected slot, 0 to 7, in the eight-slot grids.
    /// </summary>
    private int selOwnBook;
    private Vector2 scposition;
    [DoNotSerialize]
    public GUIStyle labelStyle1;
    [DoNotSerialize]
    public GUIStyle labelStyle2;
    /// <summary>
    /// Office texts for levels 1 to 5, read at index level - 1.
    /// </summary>
    private string[] officeStr = new string[] { "유지비용 : 월 30만원\n직원 2명까지 고용가능.", "업그레이드 비용 : 200만원\n유지비용 : 월 80만원\n직원 5명까지 고용가능.", "업그레이드 비용 : 500만원\n유지비용 : 월 150만원\n직원 9명까지 고용가능.", "업그레이드 비용 : 1천만원\n유지비용 : 월 300만원\n직원 12명까지 고용가능.", "업그레이드 비용 : 3천만원\n유지비용 : 월 600만원\n직원 15명까지 고용가능." };
    private string[] officeStrEng = new string[] { "Maintenance expense : 30man won monthly\nCan hire staff up to 2 people.", "Upgrade cost : 200man won\nMaintenance expense : 80man won monthly\nCan hire staff up to 5 people.", "Upgrade cost : 500man won\nMaintenance expense : 150man won monthly\nCan hire staff up to 9 people.", "Upgrade cost : 1000man won\nMaintenance expense : 300man won monthly\nCan hire staff up to 12 people.", "Upgrade cost : 3000man won\nMaintenance expense : 600man won monthly\nCan hire staff up to 15 people." };
    private string[] officeStrChi = new string[] { "维护费用: 每月30万元\n可聘用的员工人数升至2.", "升级费用 : 200万元\n维护费用: 每月80万元\n可聘用的员工人数升至5.", "升级费用 : 500万元\n维护费用: 每月150万元\n可聘用的员工人数升至9.", "升级费用 : 1000万元\n维护费用: 每月300万元\n可聘用的员工人数升至12.", "升级费用 : 3000万元\n维护费用: 每月600万元\n可聘用的员工人数升至15." };
    /// <summary>
    /// Upgrade cost from each level to the next: index 0 is level 1 to 2, index 3 is level 4 to 5.
    /// </summary>
    private int[] officeCost = new int[] { 2000000, 5000000, 10000000, 30000000 };
    /// <summary>
    /// Fame gained by each upgrade, in the same order as officeCost.
    /// </summary>
    private int[] officeUpFame = new int[] { 20, 60, 120, 200 };
    /// <summary>
    /// Total cost computed for the statistics screen on each draw.
    /// </summary>
    private long totalCost;
    /// <summary>
    /// Price change labels; priceInt holds the matching percentages at the same indexes.
    /// </summary>
    private string[] priceStr = new string[] { "-80%", "-50%", "-40%", "-30%", "-20%", "-10%", "+10%", "+20%", "+30%", "+40%", "+50%", "+80%" };
    private int[] priceInt = new int[] { -80, -50, -40, -30, -20, -10, 10, 20, 30, 40, 50, 80 };
    /// <summary>
    /// Supply ratio labels; ratioInt holds the matching percent values at the same indexes.
    /// </summary>
    private string[] ratioStr = new string[] { "35%", "40%", "45%", "50%", "55%", "60%", "65%", "70%", "75%", "80%", "85%", "90%" };
    private int[] ratioInt = new int[] { 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90 };
    /// <summary>
    /// Selected index into priceStr and priceInt, shared by the single and batch price screens.
    /// </summary>
    private int priceChange;
    /// <summary>
    /// Preview of the chosen book's new price, recomputed each frame on the single-price screen.
    /// </summary>
    private int changedPrice;
    private int selectedRatio;
    /// <summary>
    /// bookList index of the book chosen in a grid, (pageNum2 - 1) * 8 + selOwnBook.
    /// </summary>
    private int chosenOwnBook;
    /// <summary>
    /// Grid slot of the last book on a short page, or -1 when the page has no book.
    /// </summary>
    private int lastSlot;
    /// <summary>
    /// Page of the eight-slot grids, starting at 1 and shared by the chart picker and the price
    /// list.
    /// </summary>
    private int pageNum2 = 1;
    private int staffStep = 1;
    /// <summary>
    /// Hiring descriptions in staffType order: 0 editing, 1 design, 2 management, 3 marketing, 4
    /// business planning, the same order Hiring's cases use.
    /// </summary>
    private string[] staffStr = new string[] { "편집 업무- 책 제작라인 1개증가\n한달에 1권 편집가능", "디자인 업무- 1명당 한달에 1권 디자인 가능\n명성치 증가율 5%상승", "관리 업무- 1명당 5종까지 서점주문 자동처리\n매니아 증가율 10%상승", "마케팅 업무- 1명당 한달에 1권까지 광고가능", "경영기획 업무- 1명당 경영 전략카드 선택지가 2씩\n늘어나고 기획메뉴 증가" };
    private string[] staffStrEng = new string[] { "Editing work - Increase book making line by 1\nCan edit 1 book in a month", "Design work - Can design 1 book in a month\n5% boost to fame increase rate", "Management work - Per 1 man, handle received orders up to 5 books for free\n10% boost to mania increasing rate", "Marketing work - Per 1 man, can advertise 1 book", "Business plan work - Per 1 man, 2 strategic cards become usable" };
    private string[] staffStrChi = new string[] { "编辑工作 – 增加1个图书生产线\n可以一个月编辑1部书", "设计工作 – 每月可设计一部书\n有5%的几率提升知名度", "管理工作 – 每人可免费处理来自5本书籍的订单\n有10%的几率增加粉丝人数", "市场工作- 每人可负责1本书籍的广告工作", "商业策划工作 – 每人可解锁2张策略卡牌" };
    /// <summary>
    /// Short staff type names for hire messages, in staffType order.
    /// </summary>
    private string[] typeStr = new string[] { "편집", "디자인", "관리", "마케팅", "경영기획" };
    private string[] typeStrEng = new string[] { "Editing", "Design", "Management", "Marketing", "Business plan" };
    private string[] typeStrChi = new string[] { "编辑", "设计", "管理", "市场", "商业策划" };
    private int ocrev;
    /// <summary>
    /// Early repayment amount for the loan on the repayment screen.
    /// </summary>
    private long refundDuringAmt;
    /// <summary>
    /// Borrowing base for the two banks, recomputed while a loan option is shown.
    /// </summary>
    private long assets;
    /// <summary>
    /// Monthly payment of the offer being shown; it is copied into the Loan when the loan is taken.
    /// </summary>
    private int refundMonth;
    /// <summary>
    /// Selected offer index for the current loan.
    /// </summary>
    private int fundAmt;
    /// <summary>
    /// Loan type chosen on the repayment screen, 0 to 3.
    /// </summary>
    private int refundType;
    /// <summary>
    /// Selected fund option, 0 to 5 in fundStr order.
    /// </summary>
    private int fundType;
    /// <summary>
    /// Management window: 1 menu, 2 the chosen tool.
    /// </summary>
    private int adminStep = 1;
    /// <summary>
    /// Price tool screen: 1 book list, 2 ratio for all books, 3 ratio for one book, 4 price of one
    /// book, 5 price of all books.
    /// </summary>
    private int adminStep2 = 1;
    /// <summary>
    /// Menu texts in adminType order, matching AdminWin's switch cases.
    /// </summary>
    private string[] adminStr = new string[] { "<b><color=#BB00FF>[직원 고용]</color></b>\n\n각종 업무에 도움이\n되는 직원을\n채용합니다.", "<b><color=#BB00FF>[경영 전략카드]</color></b>\n\n특수한 전략을\n사용하여 경영에\n도움을 줍니다.", "<b><color=#BB00FF>[책 가격설정 및\n 공급율 조정]</color></b>\n\n책값의 설정, \n서점에 주는\n공급가격을 정합니다.", "<b><color=#BB00FF>[사무실 관리]</color></b>\n\n사무실을\n업그레이드 합니다.", "<b><color=#BB00FF>[자금 관리]</color></b>\n\n경영자금을 빌리거나\n상환합니다." };
    private string[] adminStrEng = new string[] { "<b><color=#BB00FF>[Hiring staff]</color></b>\n\nHire staff who will be of help to various works.", "<b><color=#BB00FF>[Business strategic card]</color></b>\n\nSupport administration by using special strategy.", "<b><color=#BB00FF>[Price and supply ratio setting]</color></b>\n\nDecide book's price, supply ratio between publisher and bookstore.", "<b><color=#BB00FF>[Office upgrade]</color></b>\n\nUpgrade office so that increase staff hiring limit and get fame bonus.", "<b><color=#BB00FF>[Fund management]</color></b>\n\nBorrow fund or repay." };
    private string[] adminStrChi = new string[] { "<b><color=#BB00FF>[聘用员工]</color></b>\n\n聘用员工来开展工作.", "<b><color=#BB00FF>[商业策略卡牌]</color></b>\n\n使用特有策略支持管理工作", "<b><color=#BB00FF>[价格和分成设定]</color></b>\n\n可设定图书的价格和你与书店的分成.", "<b><color=#BB00FF>[办公室升级]</color></b>\n\n升级办公室来增加员工数量和获得知名度奖励.", "<b><color=#BB00FF>[投资管理]</color></b>\n\n申请投资或偿还贷款." };
    /// <summary>
    /// Strategy card texts in stratCard order, matching pub.strCard and the cases of RunStratCard.
    /// </summary>
    private string[] stratStr = new string[] { "<b><color=#BB00FF>책 퀄리티 향상</color></b>\n\n쿨타임:60일\n30일동안 모든\n책의 퀄리티 10% 증가", "<b><color=#BB00FF>직원 능력치 증가</color></b>\n\n쿨타임:60일\n30일동안 모든\n직원의 처리도서량 2배", "<b><color=#BB00FF>제작기간 단축</color></b>\n\n쿨타임:50일\n20일동안 제작하는 모든\n책의 제작기간이\n절반으로 단축", "<b><color=#BB00FF>매니아 보너스</color></b>\n\n쿨타임:30일\n즉시효과, \n출판사매니아 10명 증가", "<b><color=#BB00FF>명성 보너스</color></b>\n\n쿨타임:20일\n즉시효과,\n출판사 명성 20증가", "<b><color=#BB00FF>매출액 증가</color></b>\n\n쿨타임:50일\n15일동안 모든 수입\n10%증가", "<b><color=#BB00FF>홍보</color></b>\n\n쿨타임:30일\n10일동안 모든 책의\n광고지수 15%증가", "<b><color=#BB00FF>비용감소</color></b>\n\n쿨타임:50일\n15일동안 모든 비용\n15% 감소" };
    /// <summary>
    /// Card titles used in the start message, in stratCard order.
    /// </summary>
    private string[] stratTitleStr = new string[] { "책 퀄리티 향상", "직원 능력치 증가", "제작기간 단축", "매니아 보너스", "명성 보너스", "매출액 증가", "홍보", "비용감소" };
    private string[] stratStrEng = new string[] { "<b><color=#BB00FF>Increase book's quality</color></b>\n\nCooltime : 60 days\nIncrease all book's quality for 30 days", "<b><color=#BB00FF>Increase staff's ability</color></b>\n\nCooltime : 60 days\nDouble the amount of staff's throughput", "<b><color=#BB00FF>Shorten production time</color></b>\n\nCooltime : 50 days\nAll book's production time become in half for 20 days", "<b><color=#BB00FF>Mania bonus</color></b>\n\nCooltime : 30 days\nInstant effect\nPublisher's mania+10", "<b><color=#BB00FF>Fame bonus</color></b>\n\nCooltime : 20 days\nInstant effect\nPublisher's fame+20", "<b><color=#BB00FF>Increase sales</color></b>\n\nCooltime : 50 days\nIncrease all income by 10% for 15 days", "<b><color=#BB00FF>Promotion</color></b>\n\nCooltime : 30 days\nIncrease all book's ad index by 15% for 10 days", "<b><color=#BB00FF>Reducing cost</color></b>\n\nCooltime : 50 days\nReduce all costs by 15% for 15 days" };
    private string[] stratTitleStrEng = new string[] { "Increase book's quality", "Increase staff's ability", "Shorten production time", "Mania bonus", "Fame bonus", "Increase sales", "Promotion", "Reducing cost" };
    private string[] stratStrChi = new string[] { "<b><color=#BB00FF>提升图书品质</color></b>\n\n冷却时间: 60天\n 30天内提升所有图书的品质", "<b><color=#BB00FF>提升员工工作能力</color></b>\n\n冷却时间: 60天\n将员工的工作成果加倍.", "<b><color=#BB00FF>缩短生产时间</color></b>\n\n冷却时间: 50天\n20天内所有图书的生产周期减半.", "<b><color=#BB00FF>粉丝奖励</color></b>\n\n冷却时间: 30天\n即时生效\n你的粉丝人数+10", "<b><color=#BB00FF>知名度奖励</color></b>\n\n冷却时间: 20天\n即时生效\n你的知名度+20", "<b><color=#BB00FF>增加销量</color></b>\n\n冷却时间: 50天\n在15天内所有的收入增加10% ", "<b><color=#BB00FF>推销</color></b>\n\n冷却时间: 30天\n在10天内所有书籍的广告指数增加15% ", "<b><color=#BB00FF>降低成本</color></b>\n\n冷却时间: 50天\n在15天内成本降低15%" };
    private string[] stratTitleStrChi = new string[] { "提升图书品质", "提升员工工作能力", "缩短生产时间", "粉丝奖励", "知名度奖励", "增加销量", "推销", "降低成本" };
    /// <summary>
    /// Selected strategy card index.
    /// </summary>
    private int stratCard;
    /// <summary>
    /// Selected staff type, 0 to 4.
    /// </summary>
    private int staffType;
    /// <summary>
    /// Selected management tool, 0 to 4.
    /// </summary>
    private int adminType;

    /// <summary>
    /// Keeps the first instance in the static field. A later copy on a different GameObject
    /// destroys that whole GameObject, so other components on it go too; a second copy on the same
    /// GameObject is left in place and not stored.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            if (instance.gameObject != gameObject)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Returns the kept instance, creating a GameObject named SubWindow2 with this component when
    /// none exists; AddComponent runs Awake at once, which fills instance before the return.
    /// </summary>
    public static SubWindow2 Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("SubWindow2");
            go.AddComponent<SubWindow2>();
        }
        return instance;
    }
    /// <summary>
    /// Caches the other singletons and the player's publisher, then fills gmstr; everything drawn
    /// later reads pub and sub1 through these cached references.
    /// </summary>
    void Start()
    {
        bm = BookMarket.Instance();
        pub = PublisherManager.Instance().myPub;
        sub1 = SubWindow.Instance();
        gm = GameManager.Instance();
        SetLang();

        Debug.Log("gm kor num is " + gmKor.Length);
    }

    /// <summary>
    /// Copies the current language's strings into gmstr by index, so code reading gmstr[i] gets the
    /// same meaning in every language. For a language other than the three handled, gmstr keeps its
    /// previous contents, which are nulls before the first call.
    /// </summary>
    public void SetLang()
    {
        switch (GameManager.Instance().lang)
        {
            case (Language.Korean):
                for (int j = 0; j < gmKor.Length; j++)
                {
                    gmstr[j] = gmKor[j];
                }
                break;

            case (Language.English):
                for (int j = 0; j < gmEng.Length; j++)
                {
                    gmstr[j] = gmEng[j];
                }
                break;

            case (Language.Chinese):
                for (int j = 0; j < gmChi.Length; j++)
                {
                    gmstr[j] = gmChi[j];
                }
                break;
        }
    }

    void Update()
    {
    }

    void OnGUI()
    {
        GUI.skin = subwinSkin;

        // Font sizes are written into the shared skin and styles every frame so they follow
        // GameManager's current size. When both flags are set, the fullWidth block runs second and
        // its scaled size wins; msgFontSize 20 with fulladj 1.5 gives 30.
        if (GameManager.lowWidth)
        {
            subwinSkin.label.fontSize = GameManager.Instance().msgFontSize;
            subwinSkin.button.fontSize = GameManager.Instance().msgFontSize;
            subwinSkin.box.fontSize = GameManager.Instance().msgFontSize;
            labelStyle1.fontSize = GameManager.Instance().msgFontSize;
            rewardStyle.fontSize = GameManager.Instance().msgFontSize;
            objecStyle.fontSize = GameManager.Instance().msgFontSize;
        }

        if (GameManager.fullWidth)
        {
            subwinSkin.label.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
            subwinSkin.button.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
            subwinSkin.box.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
            labelStyle1.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
            rewardStyle.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
            objecStyle.fontSize = (int)(GameManager.Instance().msgFontSize * GameManager.fulladj);
        }

        // Sets this script's drawing order among OnGUI scripts; lower depth values draw on top.
        GUI.depth = 2;

        // Neither window is drawn unless Unity reports the build as genuine.
        if (Application.genuine)
        {
            if (openAdminWin)
            {
                // The close button sits just outside the window's right edge, at its x plus width.
                // It resets adminStep so the window reopens at the menu; adminStep2 and fundStep
                // keep their values.
                if (GUI.Button(new Rect((popWinRect2.x + popWinRect2.width), Screen.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[0]))
                {
                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                    openAdminWin = false;
                    adminStep = 1;
                }
                // Each window has a fixed ID, 5 here and 6 below, and GUI.Window calls AdminWin
                // inside it; the returned rect is stored back.
                popWinRect2 = GUI.Window(5, popWinRect2, AdminWin, gmstr[1]);
            }
            if (openInfoWin)
            {
                if (GUI.Button(new Rect((popWinRect3.x + popWinRect3.width), Screen.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[0]))
                {
                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                    infoStep = 1;
                    openInfoWin = false;
                }
                popWinRect3 = GUI.Window(6, popWinRect3, InfoWin, gmstr[2]);
            }
        }
    }

    /// <summary>
    /// Draws the information window for the current infoStep. Each step is a separate if, so a
    /// button that changes infoStep can let a block further down draw in the same pass, while a
    /// block above waits for the next frame.
    /// </summary>
    void InfoWin(int windowID)
    {
        if (infoStep == 1)
        {
            if (GameManager.Instance().lang == Language.Korean)
            {
                GUI.Label(new Rect(popWinRect3.width * 0.35f, popWinRect3.height * 0.05f, popWinRect3.width * 0.4f, popWinRect3.height * 0.2f), "게임시간 : " + TimeManager.Instance().gameDayRecord + "일, " + TimeManager.Instance().gameWeekRecord + "주째");
                GUI.Box(new Rect(popWinRect3.width * 0.2f, popWinRect3.height * 0.08f, popWinRect3.width * 0.6f, popWinRect3.height * 0.2f), "[게임기록]\n\n<b><color=#BB00FF>" + "클리어 최단기간 : " + gm.fastestDayToEnd + "일\n\n최다 판매량 : " + gm.highTotalSales + "부\n\n최고 명성치 : " + gm.highFame + "\n\n최고 매니아수 : " + gm.highMania + "명</color></b>");
            }
            else if (GameManager.Instance().lang == Language.English)
            {
                GUI.Label(new Rect(popWinRect3.width * 0.35f, popWinRect3.height * 0.05f, popWinRect3.width * 0.4f, popWinRect3.height * 0.2f), "Game time : " + TimeManager.Instance().gameDayRecord + " day, " + TimeManager.Instance().gameWeekRecord + " week");
                GUI.Box(new Rect(popWinRect3.width * 0.2f, popWinRect3.height * 0.08f, popWinRect3.width * 0.6f, popWinRect3.height * 0.2f), "[Record]\n\n<b><color=#BB00FF>" + "Shortest period to clear : " + gm.fastestDayToEnd + "day\n\nLargest sales : " + gm.highTotalSales + "copies\n\nBest fame : " + gm.highFame + "\n\nBest mania number : " + gm.highMania + "</color></b>");
            }
            else
            {
                GUI.Label(new Rect(popWinRect3.width * 0.35f, popWinRect3.height * 0.05f, popWinRect3.width * 0.4f, popWinRect3.height * 0.2f), "游戏时间 : " + TimeManager.Instance().gameDayRecord + " 天, " + TimeManager.Instance().gameWeekRecord + " 周");
                GUI.Box(new Rect(popWinRect3.width * 0.2f, popWinRect3.height * 0.08f, popWinRect3.width * 0.6f, popWinRect3.height * 0.2f), "[记录]\n\n<b><color=#BB00FF>" + "最短达标时间 : " + gm.fastestDayToEnd + "天\n\n最大销量 : " + gm.highTotalSales + "份\n\n最高知名度 : " + gm.highFame + "\n\n最多粉丝数 : " + gm.highMania + "</color></b>");
            }

            // Menu buttons lead to the book list (2), publisher statistics (3), charts (4) and
            // goals (5).
            if (GUI.Button(new Rect(popWinRect3.width * 0.1f, popWinRect3.height * 0.35f, popWinRect3.width * 0.35f, popWinRect3.height * 0.15f), gmstr[3]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                infoStep = 2;
            }
            if (GUI.Button(new Rect(popWinRect3.width * 0.55f, popWinRect3.height * 0.35f, popWinRect3.width * 0.35f, popWinRect3.height * 0.15f), gmstr[4]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                infoStep = 3;
            }
            if (GUI.Button(new Rect(popWinRect3.width * 0.1f, popWinRect3.height * 0.55f, popWinRect3.width * 0.35f, popWinRect3.height * 0.15f), gmstr[5]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                // The chart step cannot be reached from the menu in the free version; a popup is
                // shown and infoStep stays 1.
                if (GameManager.Instance().freeVersion)
                {
                    SubWindow.Instance().PopupMsgFunc(gmstr[6]);
                }
                else
                {
                    infoStep = 4;
                }
            }
            if (GUI.Button(new Rect(popWinRect3.width * 0.55f, popWinRect3.height * 0.55f, popWinRect3.width * 0.35f, popWinRect3.height * 0.15f), gmstr[7]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                infoStep = 5;
            }
            // This close button is inside the window, unlike the one drawn by OnGUI; it only
            // clears openInfoWin and leaves infoStep at 1.
            if (GUI.Button(new Rect(popWinRect3.width * 0.42f, popWinRect3.height * 0.8f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[0]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                openInfoWin = false;
            }
        }

        // One book's details. The left area holds labels and the right area holds values, laid out
        // row by row, so both columns must keep the same number and order of rows in every
        // language.
        if (infoStep == 6)
        {
            GUILayout.BeginArea(new Rect(popWinRect3.width * 0.05f, popWinRect3.height * 0.05f, popWinRect3.width * 0.25f, popWinRect3.height * 0.85f));
            GUILayout.BeginVertical();

            if (GameManager.Instance().lang == Language.Korean)
            {
                GUILayout.Label("<b><color=#BB00FF><항목></color></b>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#14A1FF>표지이미지</color>");
                // This space takes the place of the cover image row in the value column, scaled by
                // SubWindow's imgSpaceAdj.
                GUILayout.Space(popWinRect2.height * SubWindow.Instance().imgSpaceAdj);
                GUILayout.Label("<color=#14A1FF>이름</color>");
                GUILayout.Label("<color=#14A1FF>장르</color>");
                GUILayout.Label("<color=#14A1FF>레벨</color>");
                GUILayout.Label("<color=#14A1FF>출판사 명성요구치</color>");
                GUILayout.Label("<color=#14A1FF>저자</color>");
                GUILayout.Label("<color=#14A1FF>번역자</color>");
                GUILayout.Label("<color=#14A1FF>가격</color>");
                GUILayout.Label("<color=#14A1FF>공급율</color>");
                GUILayout.Label("<color=#14A1FF>페이지수</color>");
                GUILayout.Label("<color=#14A1FF>칼라타입</color>");
                GUILayout.Label("<color=#14A1FF>선인세(계약금)</color>");
                GUILayout.Label("<color=#14A1FF>외국도서 여부</color>");
                GUILayout.Label("<color=#14A1FF>내용의 퀄리티</color>");
                GUILayout.Label("<color=#14A1FF>요약내용</color>");
            }
            else if (GameManager.Instance().lang == Language.English)
            {
                GUILayout.Label("<b><color=#BB00FF>< Item ></color></b>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#14A1FF>Book cover</color>");
                GUILayout.Space(popWinRect2.height * SubWindow.Instance().imgSpaceAdj);
                GUILayout.Label("<color=#14A1FF>Name</color>");
                GUILayout.Label("<color=#14A1FF>Genre</color>");
                GUILayout.Label("<color=#14A1FF>Level</color>");
                GUILayout.Label("<color=#14A1FF>Required Fame</color>");
                GUILayout.Label("<color=#14A1FF>Author</color>");
                GUILayout.Label("<color=#14A1FF>Translator</color>");
                GUILayout.Label("<color=#14A1FF>Price</color>");
                GUILayout.Label("<color=#14A1FF>Supply ratio</color>");
                GUILayout.Label("<color=#14A1FF>Pages</color>");
                GUILayout.Label("<color=#14A1FF>Color type</color>");
                GUILayout.Label("<color=#14A1FF>Advance(Royalty)</color>");
                GUILayout.Label("<color=#14A1FF>Foreign Book</color>");
                GUILayout.Label("<color=#14A1FF>Content's quality</color>");
            }
            else
            {
                GUILayout.Label("<b><color=#BB00FF>< Item ></color></b>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#14A1FF>图书封面</color>");
                GUILayout.Space(popWinRect2.height * SubWindow.Instance().imgSpaceAdj);
                GUILayout.Label("<color=#14A1FF>名称</color>");
                GUILayout.Label("<color=#14A1FF>类型</color>");
                GUILayout.Label("<color=#14A1FF>等级</color>");
                GUILayout.Label("<color=#14A1FF>需要的知名度</color>");
                GUILayout.Label("<color=#14A1FF>作者</color>");
                GUILayout.Label("<color=#14A1FF>翻译者</color>");
                GUILayout.Label("<color=#14A1FF>价格</color>");
                GUILayout.Label("<color=#14A1FF>分成</color>");
                GUILayout.Label("<color=#14A1FF>页数</color>");
                GUILayout.Label("<color=#14A1FF>颜色风格</color>");
                GUILayout.Label("<color=#14A1FF>预付版权金</color>");
                GUILayout.Label("<color=#14A1FF>国外图书</color>");
                GUILayout.Label("<color=#14A1FF>内容品质</color>");
            }

            GUILayout.EndVertical();
            GUILayout.EndArea();

            GUILayout.BeginArea(new Rect(popWinRect3.width * 0.35f, popWinRect3.height * 0.05f, popWinRect3.width * 0.6f, popWinRect3.height * 0.85f));
            GUILayout.BeginVertical();
            // The empty label and 10-pixel space mirror the heading and space at the top of the
            // left column, so each value lines up with its label.
            GUILayout.Label("");
            GUILayout.Space(10f);

            // The index is pageNum * 5 - bookNumOrder, the same index the list row used: page 2
            // with bookNumOrder 3 gives 10 - 3 = 7, the third row of page 2.
            GUILayout.Label(pub.bookList[pageNum * 5 - bookNumOrder].coverImage, GUILayout.Width(popWinRect2.width * 0.55f), GUILayout.Height(popWinRect2.height * 0.35f));
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].Name + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].genreStr + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].bookLevel.ToString() + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].requiredFame.ToString() + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].authorStr + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].translator + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].price.ToString() + gmstr[8] + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].supplyRatio.ToString() + "%</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].pageNum.ToString() + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].colorStr + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.bookList[pageNum * 5 - bookNumOrder].contractFee) + gmstr[8] + "</color>");
            GUILayout.Label("<color=#000000>" + (pub.bookList[pageNum * 5 - bookNumOrder].foreignBook ? gmstr[9] : gmstr[10]) + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].contentIndex + "</color>");
            // The summary value is added only in Korean, matching the Korean label column, which
            // is the only one with a summary label.
            if (GameManager.Instance().lang == Language.Korean)
            {
                GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - bookNumOrder].summary + "</color>");
            }
            GUILayout.EndVertical();
            GUILayout.EndArea();

            // Returns to the list on the same page, since pageNum is left unchanged.
            if (GUI.Button(new Rect(popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[11]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                infoStep = 2;
            }
        }

        // Book list, five rows per page. Row r (0 to 4) shows index pageNum * 5 - 5 + r and is
        // drawn only when that index exists in bookList and the book has a name; page 3 covers
        // indices 10 to 14.
        if (infoStep == 2)
        {
            if (pageNum * 5 - 5 < pub.bookList.Count && pub.bookList[pageNum * 5 - 5].Name != null)
            {
                GUILayout.BeginArea(new Rect(popWinRect3.width * 0.05f, popWinRect3.height * 0.03f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
                GUILayout.BeginHorizontal();
                GUILayout.Label(pub.bookList[pageNum * 5 - 5].coverImage, GUILayout.Width(popWinRect3.width * coverWidthAdj), GUILayout.Height(popWinRect3.height * coverHeightAdj));
                GUILayout.Space(10f);
                GUILayout.BeginVertical();
                GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - 5].Name + "</color>");
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#03A652>" + gmstr[13] + " : " + pub.bookList[pageNum * 5 - 5].genreStr + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#000000>" + gmstr[14] + " : " + pub.bookList[pageNum * 5 - 5].adsNums.ToString() + "</color>");
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList[pageNum * 5 - 5].salesVolPub.ToString() + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#2200FF>" + gmstr[16] + " : " + pub.bookList[pageNum * 5 - 5].publisherStock.ToString() + "</color>");
                GUILayout.EndHorizontal();
                // Detail stores 5 for the first row, 4 for the second and so on down to 1, so step
                // 6 can rebuild the index as pageNum * 5 - bookNumOrder.
                if (GUILayout.Button(gmstr[17], GUILayout.Height(popWinRect3.height * 0.05f)))
                {
                    infoStep = 6;
                    bookNumOrder = 5;
                }
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
            }

            // Same row layout as above for index pageNum * 5 - 4; each row sits 0.17 of the window
            // height below the previous one.
            if (pageNum * 5 - 4 < pub.bookList.Count && pub.bookList[pageNum * 5 - 4].Name != null)
            {
                GUILayout.BeginArea(new Rect(popWinRect3.width * 0.05f, popWinRect3.height * 0.2f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
                GUILayout.BeginHorizontal();
                GUILayout.Label(pub.bookList[pageNum * 5 - 4].coverImage, GUILayout.Width(popWinRect3.width * coverWidthAdj), GUILayout.Height(popWinRect3.height * coverHeightAdj));
                GUILayout.Space(10f);
                GUILayout.BeginVertical();
                GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - 4].Name + "</color>");
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#03A652>" + gmstr[13] + " : " + pub.bookList[pageNum * 5 - 4].genreStr + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#000000>" + gmstr[14] + " : " + pub.bookList[pageNum * 5 - 4].adsNums.ToString() + "</color>");
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList[pageNum * 5 - 4].salesVolPub.ToString() + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#2200FF>" + gmstr[16] + " : " + pub.bookList[pageNum * 5 - 4].publisherStock.ToString() + "</color>");
                GUILayout.EndHorizontal();
                if (GUILayout.Button(gmstr[17], GUILayout.Height(popWinRect3.height * 0.05f)))
                {
                    infoStep = 6;
                    bookNumOrder = 4;
                }
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
            }

            if (pageNum * 5 - 3 < pub.bookList.Count && pub.bookList[pageNum * 5 - 3].Name != null)
            {
                GUILayout.BeginArea(new Rect(popWinRect3.width * 0.05f, popWinRect3.height * 0.37f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
                GUILayout.BeginHorizontal();
                GUILayout.Label(pub.bookList[pageNum * 5 - 3].coverImage, GUILayout.Width(popWinRect3.width * coverWidthAdj), GUILayout.Height(popWinRect3.height * coverHeightAdj));
                GUILayout.Space(10f);
                GUILayout.BeginVertical();
                GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - 3].Name + "</color>");
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#03A652>" + gmstr[13] + " : " + pub.bookList[pageNum * 5 - 3].genreStr + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#000000>" + gmstr[14] + " : " + pub.bookList[pageNum * 5 - 3].adsNums.ToString() + "</color>");
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList[pageNum * 5 - 3].salesVolPub.ToString() + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#2200FF>" + gmstr[16] + " : " + pub.bookList[pageNum * 5 - 3].publisherStock.ToString() + "</color>");
                GUILayout.EndHorizontal();
                if (GUILayout.Button(gmstr[17], GUILayout.Height(popWinRect3.height * 0.05f)))
                {
                    infoStep = 6;
                    bookNumOrder = 3;
                }
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
            }

            if (pageNum * 5 - 2 < pub.bookList.Count && pub.bookList[pageNum * 5 - 2].Name != null)
            {
                GUILayout.BeginArea(new Rect(popWinRect3.width * 0.05f, popWinRect3.height * 0.54f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
                GUILayout.BeginHorizontal();
                GUILayout.Label(pub.bookList[pageNum * 5 - 2].coverImage, GUILayout.Width(popWinRect3.width * coverWidthAdj), GUILayout.Height(popWinRect3.height * coverHeightAdj));
                GUILayout.Space(10f);
                GUILayout.BeginVertical();
                GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - 2].Name + "</color>");
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#03A652>" + gmstr[13] + " : " + pub.bookList[pageNum * 5 - 2].genreStr + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#000000>" + gmstr[14] + " : " + pub.bookList[pageNum * 5 - 2].adsNums.ToString() + "</color>");
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList[pageNum * 5 - 2].salesVolPub.ToString() + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#2200FF>" + gmstr[16] + " : " + pub.bookList[pageNum * 5 - 2].publisherStock.ToString() + "</color>");
                GUILayout.EndHorizontal();
                if (GUILayout.Button(gmstr[17], GUILayout.Height(popWinRect3.height * 0.05f)))
                {
                    infoStep = 6;
                    bookNumOrder = 2;
                }
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
            }

            if (pageNum * 5 - 1 < pub.bookList.Count && pub.bookList[pageNum * 5 - 1].Name != null)
            {
                GUILayout.BeginArea(new Rect(popWinRect3.width * 0.05f, popWinRect3.height * 0.71f, popWinRect3.width * 0.9f, popWinRect3.height * 0.16f));
                GUILayout.BeginHorizontal();
                GUILayout.Label(pub.bookList[pageNum * 5 - 1].coverImage, GUILayout.Width(popWinRect3.width * coverWidthAdj), GUILayout.Height(popWinRect3.height * coverHeightAdj));
                GUILayout.Space(10f);
                GUILayout.BeginVertical();
                GUILayout.Label("<color=#000000>" + pub.bookList[pageNum * 5 - 1].Name + "</color>");
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#03A652>" + gmstr[13] + " : " + pub.bookList[pageNum * 5 - 1].genreStr + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#000000>" + gmstr[14] + " : " + pub.bookList[pageNum * 5 - 1].adsNums.ToString() + "</color>");
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                GUILayout.Label("<color=#FF0000>" + gmstr[15] + " : " + pub.bookList[pageNum * 5 - 1].salesVolPub.ToString() + "</color>");
                GUILayout.Space(popWinRect3.width * spaceAdj);
                GUILayout.Label("<color=#2200FF>" + gmstr[16] + " : " + pub.bookList[pageNum * 5 - 1].publisherStock.ToString() + "</color>");
                GUILayout.EndHorizontal();
                if (GUILayout.Button(gmstr[17], GUILayout.Height(popWinRect3.height * 0.05f)))
                {
                    infoStep = 6;
                    bookNumOrder = 1;
                }
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
            }

            // Page label and paging buttons; Previous stops at page 1.
            GUI.Label(new Rect(popWinRect3.width * 0.45f, popWinRect3.height * 0.88f, 100f, 50f), pageNum.ToString() + gmstr[18]);
            if (GUI.Button(new Rect(popWinRect3.width * 0.1f, popWinRect3.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[19]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                if (pageNum > 1)
                {
                    pageNum--;
                }
            }
            if (GUI.Button(new Rect(popWinRect3.width * 0.7f, popWinRect3.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[20]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                // Paging stops at the last page that holds a book. For example, with 12 books it
                // can reach page 3, which shows books 10–11.
                if (pageNum * 5 < pub.bookList.Count)
                {
                    pageNum++;
                }
            }
            if (GUI.Button(new Rect(popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[11]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                infoStep = 1;
            }
        }

        // Publisher statistics, again as a label column and a value column whose rows must stay in
        // the same order.
        if (infoStep == 3)
        {
            GUILayout.BeginArea(new Rect(popWinRect3.width * 0.15f, popWinRect3.height * 0.04f, popWinRect3.width * 0.4f, popWinRect3.height * 0.8f));
            GUILayout.BeginVertical();
            if (GameManager.Instance().lang == Language.Korean)
            {
                GUILayout.Label("<b><color=#BB00FF><항목></color></b>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#14A1FF>명성</color>");
                GUILayout.Label("<color=#14A1FF>현재직원수</color>");
                GUILayout.Label("<color=#14A1FF>사무실레벨</color>");
                GUILayout.Label("<color=#14A1FF>최대 고용가능 직원수</color>");
                GUILayout.Label("<color=#14A1FF>매니아수</color>");
                GUILayout.Label("<color=#14A1FF>발간책종수</color>");
                GUILayout.Label("<color=#14A1FF>총재고수</color>");
                GUILayout.Label("<color=#14A1FF>총판매량</color>");
                GUILayout.Label("<color=#14A1FF>전월 판매량</color>");
                GUILayout.Label("<color=#14A1FF>월간 최대 판매량</color>");
                GUILayout.Space(20f);
                GUILayout.Label("<color=#14A1FF>보유현금</color>");
                GUILayout.Label("<color=#14A1FF>총비용</color>");
                GUILayout.Label("<color=#14A1FF>총수익</color>");
                GUILayout.Label("<color=#14A1FF>순수익</color>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#FC2421>[총비용상세]</color>");
                GUILayout.Label("<color=#14A1FF>직원 인건비</color>");
                GUILayout.Label("<color=#14A1FF>책 제작비</color>");
                GUILayout.Label("<color=#14A1FF>저자 인세</color>");
                GUILayout.Label("<color=#14A1FF>광고비</color>");
                GUILayout.Label("<color=#14A1FF>사무실 임대료,운영비</color>");
                GUILayout.Label("<color=#14A1FF>도서배송, 처리 및 보관비</color>");
                GUILayout.Label("<color=#14A1FF>월 대출 상환액</color>");
            }
            else if (GameManager.Instance().lang == Language.English)
            {
                GUILayout.Label("<b><color=#BB00FF>< Item ></color></b>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#14A1FF>Fame</color>");
                GUILayout.Label("<color=#14A1FF>Current staff number</color>");
                GUILayout.Label("<color=#14A1FF>Office level</color>");
                GUILayout.Label("<color=#14A1FF>Limit of staff number</color>");
                GUILayout.Label("<color=#14A1FF>Mania</color>");
                GUILayout.Label("<color=#14A1FF>Published book number</color>");
                GUILayout.Label("<color=#14A1FF>Total stock</color>");
                GUILayout.Label("<color=#14A1FF>Total sales</color>");
                GUILayout.Label("<color=#14A1FF>Previous month's sales</color>");
                GUILayout.Label("<color=#14A1FF>Best monthly sales</color>");
                GUILayout.Space(20f);
                GUILayout.Label("<color=#14A1FF>Cash</color>");
                GUILayout.Label("<color=#14A1FF>Total cost</color>");
                GUILayout.Label("<color=#14A1FF>Gross profit</color>");
                GUILayout.Label("<color=#14A1FF>Net profit</color>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#FC2421>[Detail of total cost]</color>");
                GUILayout.Label("<color=#14A1FF>Payroll cost</color>");
                GUILayout.Label("<color=#14A1FF>Production cost</color>");
                GUILayout.Label("<color=#14A1FF>Royalty</color>");
                GUILayout.Label("<color=#14A1FF>Advertising expenses</color>");
                GUILayout.Label("<color=#14A1FF>Office rental expenses</color>");
                GUILayout.Label("<color=#14A1FF>Delivery, handling, storage cost</color>");
                GUILayout.Label("<color=#14A1FF>Monthly repayment</color>");
            }
            else
            {
                GUILayout.Label("<b><color=#BB00FF>< Item ></color></b>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#14A1FF>知名度</color>");
                GUILayout.Label("<color=#14A1FF>当前员工数量</color>");
                GUILayout.Label("<color=#14A1FF>办公室等级</color>");
                GUILayout.Label("<color=#14A1FF>员工人数上限</color>");
                GUILayout.Label("<color=#14A1FF>粉丝数</color>");
                GUILayout.Label("<color=#14A1FF>发行的书籍总数</color>");
                GUILayout.Label("<color=#14A1FF>总库存</color>");
                GUILayout.Label("<color=#14A1FF>总销量</color>");
                GUILayout.Label("<color=#14A1FF>上月销量</color>");
                GUILayout.Label("<color=#14A1FF>最佳月销量</color>");
                GUILayout.Space(20f);
                GUILayout.Label("<color=#14A1FF>现金</color>");
                GUILayout.Label("<color=#14A1FF>总费用</color>");
                GUILayout.Label("<color=#14A1FF>总营收</color>");
                GUILayout.Label("<color=#14A1FF>净利润</color>");
                GUILayout.Space(10f);
                GUILayout.Label("<color=#FC2421>[总费用明细]</color>");
                GUILayout.Label("<color=#14A1FF>工资支出</color>");
                GUILayout.Label("<color=#14A1FF>生产费用</color>");
                GUILayout.Label("<color=#14A1FF>版权金</color>");
                GUILayout.Label("<color=#14A1FF>广告费</color>");
                GUILayout.Label("<color=#14A1FF>办公室租赁费</color>");
                GUILayout.Label("<color=#14A1FF>出库运输费,处理费,库存费用</color>");
                GUILayout.Label("<color=#14A1FF>每月还贷金额</color>");
            }
            GUILayout.EndVertical();
            GUILayout.EndArea();

            GUILayout.BeginArea(new Rect(popWinRect3.width * 0.6f, popWinRect3.height * 0.04f, popWinRect3.width * 0.35f, popWinRect3.height * 0.8f));
            GUILayout.BeginVertical();
            GUILayout.Label("");
            GUILayout.Space(10f);
            GUILayout.Label("<color=#000000>" + pub.Fame.ToString() + "</color>");
            GUILayout.Label("<color=#000000>" + pub.totalStaffNum.ToString() + gmstr[65] + "</color>");
            GUILayout.Label("<color=#000000>" + pub.officeLevel.ToString() + "</color>");
            GUILayout.Label("<color=#000000>" + pub.staffLimit.ToString() + gmstr[65] + "</color>");
            GUILayout.Label("<color=#000000>" + pub.mania.ToString() + gmstr[65] + "</color>");
            GUILayout.Label("<color=#000000>" + pub.bookNum.ToString() + gmstr[66] + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnAllStr(pub.bookStock) + gmstr[66] + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnAllStr(pub.bookSaleUntilNow) + gmstr[66] + "</color>");
            // In the first game month there is no previous month, so 0 is shown without reading
            // MonthlySalesVol; otherwise the entry at gameMonth - 1 is shown.
            if (TimeManager.Instance().gameMonth == 1)
            {
                GUILayout.Label("<color=#000000>0</color>");
            }
            else
            {
                GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnAllStr(pub.MonthlySalesVol[TimeManager.Instance().gameMonth - 1]) + gmstr[66] + "</color>");
            }
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnAllStr(pub.highBookSaleMonth) + gmstr[66] + "</color>");
            GUILayout.Space(20f);
            GUILayout.Label("<color=#000000>" + pub.cashStr + "</color>");
            // Total cost is recomputed on every draw as payroll (staff count times staffCost) plus
            // production, royalties, ads, office, delivery, storage and the monthly loan total.
            // With 3 staff at 2,500,000 and 1,000,000 of other costs it is 8,500,000.
            totalCost = pub.totalStaffNum * pub.staffCost + pub.bookMakeCost + pub.royaltyTotal + pub.adsCostTotal + pub.officeCostTotal + pub.deliveryCostTotal + pub.storageCostTotal + pub.monthLoanTotal;
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(totalCost) + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.bookSaleMoneyUntilNow) + "</color>");
            // Net profit is total sales income minus that cost and can be negative; with
            // 10,000,000 income and the cost above it shows 1,500,000.
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.bookSaleMoneyUntilNow - totalCost) + "</color>");
            GUILayout.Space(10f);
            // Empty row facing the red cost-detail heading in the label column.
            GUILayout.Label("");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.totalStaffNum * pub.staffCost) + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.bookMakeCost) + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.royaltyTotal) + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.adsCostTotal) + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.officeCostTotal) + "</color>");
            // Delivery and storage share one row, matching the single label for both.
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.deliveryCostTotal + pub.storageCostTotal) + "</color>");
            GUILayout.Label("<color=#000000>" + GameManager.Instance().ReturnSimpleStr(pub.monthLoanTotal) + "</color>");
            GUILayout.EndVertical();
            GUILayout.EndArea();

            if (GUI.Button(new Rect(popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[11]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                infoStep = 1;
            }
        }

        // Sales charts: two buttons open whole-catalogue charts by month or by week, and an
        // eight-slot grid picks one book for its own chart. Opening any chart closes this window.
        if (infoStep == 4)
        {
            if (GUI.Button(new Rect(popWinRect3.width * 0.1f, popWinRect3.height * 0.1f, popWinRect3.width * 0.3f, popWinRect3.height * 0.1f), gmstr[28]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                ChartManager.Instance().StartChart("line", "month");
                openInfoWin = false;
                ChartManager.chartOpened = true;
            }
            if (GUI.Button(new Rect(popWinRect3.width * 0.6f, popWinRect3.height * 0.1f, popWinRect3.width * 0.3f, popWinRect3.height * 0.1f), gmstr[29]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                ChartManager.Instance().StartChart("line", "week");
                openInfoWin = false;
                ChartManager.chartOpened = true;
            }
            GUI.Label(new Rect(popWinRect3.width * 0.3f, popWinRect3.height * 0.24f, popWinRect3.width * 0.5f, popWinRect3.height * 0.1f), gmstr[30], labelStyle1);
            // Fills the eight grid slots for page pageNum2, which covers indices (pageNum2 - 1) *
            // 8 to (pageNum2 - 1) * 8 + 7. With 11 books, page 2 fills slots 0 to 2 from indices 8
            // to 10, lastSlot becomes 2, and slots 3 to 7 are blanked.
            if (pub.bookList.Count < 8 + (pageNum2 - 1) * 8)
            {
                lastSlot = -1;
                for (int i = (0 + (pageNum2 - 1) * 8); i < pub.bookList.Count; i++)
                {
                    selOwnStr[i - ((pageNum2 - 1) * 8)] = pub.bookList[i].Name;
                    if (i == pub.bookList.Count - 1)
                    {
                        lastSlot = (i - ((pageNum2 - 1) * 8));
                    }
                }
                // When the page has no book the loop above never runs, lastSlot stays -1, and all
                // eight slots are blanked.
                for (int j = lastSlot + 1; j < 8; j++)
                {
                    selOwnStr[j] = "";
                }
            }
            else
            {
                // A full page: all eight slots take names straight from bookList.
                for (int i = (0 + (pageNum2 - 1) * 8); i < (8 + (pageNum2 - 1) * 8); i++)
                {
                    selOwnStr[i - ((pageNum2 - 1) * 8)] = pub.bookList[i].Name;
                }
            }

            selOwnBook = GUI.SelectionGrid(new Rect(popWinRect3.width * 0.05f, popWinRect3.height * 0.3f, popWinRect2.width * 0.9f, popWinRect2.height * 0.5f), selOwnBook, selOwnStr, 2);
            // Converts the grid slot to a bookList index: page 2, slot 3 gives 16 - 8 + 3 = 11.
            chosenOwnBook = (pageNum2 * 8) - 8 + selOwnBook;

            if (GUI.Button(new Rect(popWinRect3.width * 0.4f, popWinRect3.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[31]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                // A blank slot can be selected, but its index is past the end of bookList, so the
                // button then does nothing.
                if (pub.bookList.Count > chosenOwnBook)
                {
                    ChartManager.Instance().EachBookSales(pub.bookList[chosenOwnBook], "day");
                    openInfoWin = false;
                }
            }

            if (GUI.Button(new Rect(popWinRect3.width * 0.2f, popWinRect3.height * 0.83f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[21]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                if (pageNum2 > 1)
                {
                    pageNum2--;
                }
            }
            if (GUI.Button(new Rect(popWinRect3.width * 0.6f, popWinRect3.height * 0.83f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[22]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                // Next stops once this page already reaches the last book: with 16 books, page 2
                // is the last because 2 * 8 is not below 16.
                if (pageNum2 * 8 < pub.bookList.Count)
                {
                    pageNum2++;
                }
            }

            if (GUI.Button(new Rect(popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[11]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                infoStep = 1;
            }
        }
        // Goals and rewards. achieveBool is read with the same index as the goal and reward
        // arrays, so all of them must stay aligned.
        if (infoStep == 5)
        {
            GUI.Label(new Rect(popWinRect3.width * 0.2f, popWinRect3.height * 0.05f, popWinRect3.width * 0.6f, popWinRect3.height * 0.2f), gmstr[32], labelStyle1);

            // The four badges read achieveBool 14, 3, 7 and 11, the goals whose rewards in
            // rewardStr are badges; each shows its earned texture when set and the texture ending
            // in None otherwise.
            GUI.Label(new Rect(popWinRect3.width * 0.45f, popWinRect3.height * 0.12f, popWinRect3.width * 0.2f, popWinRect3.height * 0.15f), GameManager.Instance().achieveBool[14] ? conqBadge : conqBadgeNone);
            GUI.Label(new Rect(popWinRect3.width * 0.2f, popWinRect3.height * 0.25f, popWinRect3.width * 0.2f, popWinRect3.height * 0.15f), GameManager.Instance().achieveBool[3] ? trophyBadge : trophyBadgeNone);
            GUI.Label(new Rect(popWinRect3.width * 0.45f, popWinRect3.height * 0.25f, popWinRect3.width * 0.2f, popWinRect3.height * 0.15f), GameManager.Instance().achieveBool[7] ? appleBadge : appleBadgeNone);
            GUI.Label(new Rect(popWinRect3.width * 0.7f, popWinRect3.height * 0.25f, popWinRect3.width * 0.2f, popWinRect3.height * 0.15f), GameManager.Instance().achieveBool[11] ? secretBadge : secretBadgeNone);
            GUILayout.BeginArea(new Rect(popWinRect3.width * 0.05f, popWinRect3.height * 0.4f, popWinRect3.width * 0.9f, popWinRect3.height * 0.45f));
            scposition = GUILayout.BeginScrollView(scposition);
            GUILayout.BeginVertical();

            if (GameManager.Instance().lang == Language.Korean)
            {
                GUILayout.Label("\t\t\t\t목표\t\t\t\t\t\t\t\t\t\t\t보상\t\t\t\t\t\t\t\t달성여부", labelStyle1);
            }
            else if (GameManager.Instance().lang == Language.English)
            {
                GUILayout.Label("\t\t\t\tGoal\t\t\t\t\t\t\t\t\t\tReward\t\t\t\t\t\t\t\tAchieved", labelStyle1);
            }
            else
            {
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("目标", labelStyle1);
                GUILayout.FlexibleSpace();
                GUILayout.Label("奖励", labelStyle1);
                GUILayout.FlexibleSpace();
                GUILayout.Label("是否完成", labelStyle1);
                GUILayout.EndHorizontal();
            }
            GUILayout.Space(20f);
            // Loops to objectiveStr's length and reads the English and Chinese arrays with the
            // same i, so each language's goal and reward arrays need at least that many entries.
            for (int i = 0; i < objectiveStr.Length; i++)
            {
                GUILayout.BeginHorizontal();
                if (GameManager.Instance().lang == Language.Korean)
                {
                    GUILayout.Label(objectiveStr[i], objecStyle);
                    GUILayout.FlexibleSpace();
                    GUILayout.Label(rewardStr[i], rewardStyle);
                }
                else if (GameManager.Instance().lang == Language.English)
                {
                    GUILayout.Label(objectiveStrEng[i], objecStyle);
                    GUILayout.FlexibleSpace();
                    GUILayout.Label(rewardStrEng[i], rewardStyle);
                }
                else
                {
                    GUILayout.Label(objectiveStrChi[i], objecStyle);
                    GUILayout.FlexibleSpace();
                    GUILayout.Label(rewardStrChi[i], rewardStyle);
                }
                GUILayout.FlexibleSpace();
                // Achieved goals show yes in objecStyle and open ones show no in rewardStyle, both
                // taken from gmstr 9 and 10.
                GUILayout.Label(GameManager.Instance().achieveBool[i] ? gmstr[9] : gmstr[10], GameManager.Instance().achieveBool[i] ? objecStyle : rewardStyle);
                GUILayout.EndHorizontal();
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.EndScrollView();
            GUILayout.EndArea();
            if (GUI.Button(new Rect(popWinRect3.width * 0.4f, popWinRect3.height * 0.9f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[11]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                infoStep = 1;
            }
        }
    }

    /// <summary>
    /// Draws the management window. adminStep 1 shows the five-way menu chosen into adminType, and
    /// adminStep 2 shows the chosen tool, with its own sub-step (adminStep2 for prices, fundStep
    /// for funds).
    /// </summary>
    void AdminWin (int windowID)
    {
        if(adminStep == 1)
        {
            if (GameManager.Instance().lang == Language.Korean)
            {
                // The grid index picks the tool: 0 hiring, 1 strategy cards, 2 price and supply
                // ratio, 3 office, 4 funds, matching the switch cases below.
                adminType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.13f, popWinRect2.width * 0.8f, popWinRect2.height * 0.6f), adminType, adminStr, 3);
            }
            else if (GameManager.Instance().lang == Language.English)
            {
                adminType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.13f, popWinRect2.width * 0.8f, popWinRect2.height * 0.6f), adminType, adminStrEng, 3);
            }
            else
            {
                adminType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.13f, popWinRect2.width * 0.8f, popWinRect2.height * 0.6f), adminType, adminStrChi, 3);
            }
        }
        else if(adminStep == 2)
        {
            switch (adminType)
            {
                // Hiring: staffType picks one of five rows, 0 editing to 4 business planning, the
                // same order typeStr and Hiring use.
                case 0:
                    if (GameManager.Instance().lang == Language.Korean)
                    {
                        GUI.Label(new Rect(popWinRect2.width * 0.4f, popWinRect2.height * 0.04f, 200f, 50f), "[직원 신규 고용]");
                        GUI.Label(new Rect(popWinRect2.width * 0.35f, popWinRect2.height * 0.07f, popWinRect2.width * 0.4f, 50f), "비용 : 1인당 월 250만원");
                        GUI.Label(new Rect(popWinRect2.width * 0.35f, popWinRect2.height * 0.1f, popWinRect2.width * 0.4f, 50f), "최대고용가능 직원수 : " + pub.staffLimit);
                        staffType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, popWinRect2.height * 0.58f), staffType, staffStr, 1);
                        GUI.Label(new Rect(popWinRect2.width * 0.4f, popWinRect2.height * 0.75f, popWinRect2.width * 0.5f, 50f), "현재 보유 직원 현황");
                        GUI.Label(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.8f, popWinRect2.width * 0.95f, 100f), "편집 : " + pub.editStaffNum + "명 | 디자인 : " + pub.designStaffNum + "명 | 관리 : " + pub.adminStaffNum + "명  |  마케팅 : " + pub.salesStaffNum + "명  |  경영기획 : " + pub.planStaffNum + "명");
                    }
                    else if (GameManager.Instance().lang == Language.English)
                    {
                        GUI.Label(new Rect(popWinRect2.width * 0.4f, popWinRect2.height * 0.04f, 200f, 50f), "[Staff hiring]");
                        GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.07f, popWinRect2.width * 0.5f, 50f), "Cost : 250 man won monthly per 1 staff");
                        GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.1f, popWinRect2.width * 0.5f, 50f), "Limit of max staff : " + pub.staffLimit);
                        staffType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, popWinRect2.height * 0.58f), staffType, staffStrEng, 1);
                        GUI.Label(new Rect(popWinRect2.width * 0.35f, popWinRect2.height * 0.75f, popWinRect2.width * 0.5f, 50f), "Current state of staff");
                        GUI.Label(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.8f, popWinRect2.width * 0.95f, 100f), "Editing : " + pub.editStaffNum + " | Design : " + pub.designStaffNum + " | Administration : " + pub.adminStaffNum + " | Marketing : " + pub.salesStaffNum + " | Business plan : " + pub.planStaffNum);
                    }
                    else
                    {
                        GUI.Label(new Rect(popWinRect2.width * 0.4f, popWinRect2.height * 0.04f, 200f, 50f), "[聘用员工]");
                        GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.07f, popWinRect2.width * 0.5f, 50f), "成本 : 每人每月250万元");
                        GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.1f, popWinRect2.width * 0.5f, 50f), "员工上限 : " + pub.staffLimit);
                        staffType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, popWinRect2.height * 0.58f), staffType, staffStrChi, 1);
                        GUI.Label(new Rect(popWinRect2.width * 0.35f, popWinRect2.height * 0.75f, popWinRect2.width * 0.5f, 50f), "当前员工状态");
                        GUI.Label(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.8f, popWinRect2.width * 0.95f, 100f), "编辑员 : " + pub.editStaffNum + " | 设计员 : " + pub.designStaffNum + " | 管理员 : " + pub.adminStaffNum + " | 市场员工 : " + pub.salesStaffNum + " | 商业策划员 : " + pub.planStaffNum);
                    }
                    // Cancel returns to the menu; staffType is kept for the next visit.
                    if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[23]))
                    {
                        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                        adminStep = 1;
                    }
                    if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[24]))
                    {
                        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                        // adminStep is reset before the checks, so the window returns to the menu
                        // whatever the outcome.
                        adminStep = 1;
                        // Two limits are checked in order: the office's total staff limit, then at
                        // most 4 staff of each type. With staffLimit 5 and 5 staff, the office
                        // message appears even when the chosen type has room.
                        if (pub.staffLimit > pub.totalStaffNum)
                        {
                            if (staffType == 4 && pub.planStaffNum == 4 || staffType == 0 && pub.editStaffNum == 4 || staffType == 1 && pub.designStaffNum == 4 || staffType == 2 && pub.adminStaffNum == 4 || staffType == 3 && pub.salesStaffNum == 4)
                            {
                                sub1.PopupMsgFunc(gmstr[33]);
                            }
                            else
                            {
                                if (GameManager.Instance().lang == Language.Korean)
                                {
                                    sub1.PopupMsgFunc(typeStr[staffType] + gmstr[34]);
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    sub1.PopupMsgFunc(typeStrEng[staffType] + gmstr[34]);
                                }
                                else
                                {
                                    sub1.PopupMsgFunc(typeStrChi[staffType] + gmstr[34]);
                                }
                                // The success popup is raised before Hiring changes any counters.
                                Hiring(staffType);
                            }
                        }
                        else
                        {
                            sub1.PopupMsgFunc(gmstr[35]);
                        }
                    }
                    break;
                // Strategy cards: stratCard indexes pub.strCard, the description and title arrays,
                // and RunStratCard's cases alike.
                case 1:
                    GUI.Label(new Rect((popWinRect2.width * 0.35f), 35f, popWinRect2.width * 0.5f, 50f), gmstr[36]);
                    if (GameManager.Instance().lang == Language.Korean)
                    {
                        stratCard = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.1f, popWinRect2.width * 0.9f, popWinRect2.height * 0.6f), stratCard, stratStr, 3);
                        // A used card shows its remaining cooldown from curCoolTime; an unused one
                        // also shows whether the current planning staff can run it.
                        if (pub.strCard[stratCard].used)
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 200f, 50f), "현재 남은 쿨타임 - " + pub.strCard[stratCard].curCoolTime + "일");
                        }
                        else
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.4f, popWinRect2.height * 0.75f, 200f, 50f), "현재 미사용중");
                            // Each planning staff member unlocks two cards from the start of the
                            // list: 1 allows cards 0 and 1, 2 allow 0 to 3, and 4 allow all eight.
                            // With none, every card is locked.
                            if(pub.planStaffNum * 2 - 1 < stratCard || pub.planStaffNum == 0)
                            {
                                GUI.Label(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.8f, popWinRect2.width * 0.7f, 50f), "사용하려면 경영기획 직원이 더 필요합니다.");
                            }
                        }

                    }
                    else if (GameManager.Instance().lang == Language.English)
                    {
                        stratCard = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.1f, popWinRect2.width * 0.9f, popWinRect2.height * 0.6f), stratCard, stratStrEng, 3);
                        if (pub.strCard[stratCard].used) 
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 200f, 50f), "Remaining cooltime - " + pub.strCard[stratCard].curCoolTime + "day");
                        }
                        else
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.4f, popWinRect2.height * 0.75f, 200f, 50f), "Currently unused");
                            if (pub.planStaffNum * 2 - 1 < stratCard || pub.planStaffNum == 0)
                            {
                                GUI.Label(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.8f, popWinRect2.width * 0.7f, 50f), "You need more business plan staff to use this card.");
                            }
                        }
                    }
                    else
                    {
                        stratCard = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.1f, popWinRect2.width * 0.9f, popWinRect2.height * 0.6f), stratCard, stratStrChi, 3);
                        if (pub.strCard[stratCard].used)
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 200f, 50f), "冷却时间 - " + pub.strCard[stratCard].curCoolTime + "天");
                        }
                        else
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.4f, popWinRect2.height * 0.75f, 200f, 50f), "当前无法使用");
                            if (pub.planStaffNum * 2 - 1 < stratCard || pub.planStaffNum == 0)
                            {
                                GUI.Label(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.8f, popWinRect2.width * 0.7f, 50f), "需用更多的商业策划员才能使用这张卡牌");
                            }
                        }
                    }
                    if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[23]))
                    {
                        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                        adminStep = 1;
                    }
                    if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[25]))
                    {
                        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                        // Checks run in order, and the first one that fails sets the popup: free
                        // version, too few planning staff, a paid card not yet bought, then a card
                        // still cooling down.
                        if (GameManager.Instance().freeVersion)
                        {
                            sub1.PopupMsgFunc(gmstr[37]);
                        }
                        else if (pub.planStaffNum * 2 - 1 < stratCard || pub.planStaffNum == 0)
                        {
                            sub1.PopupMsgFunc(gmstr[38]);
                        }
                        else if (!pub.strCard[stratCard].paid && pub.strCard[stratCard].paidItem)
                        {
                            sub1.PopupMsgFunc("이 전략카드는 아이템 상점에서 구매를 해야 활성화 됩니다.");
                        }
                        else if(pub.strCard[stratCard].used)
                        {
                            sub1.PopupMsgFunc(gmstr[39]);
                        }
                        else
                        {
                            // Only a successful run returns to the menu; the failure popups leave
                            // the card grid open.
                            adminStep = 1;
                            if (GameManager.Instance().lang == Language.Korean)
                            {
                                sub1.PopupMsgFunc(stratTitleStr[stratCard] + gmstr[40]);
                            }
                            else if (GameManager.Instance().lang == Language.English)
                            {
                                sub1.PopupMsgFunc(stratTitleStrEng[stratCard] + gmstr[40]);
                            }
                            else
                            {
                                sub1.PopupMsgFunc(stratTitleStrChi[stratCard] + gmstr[40]);
                            }
                            // RunStratCard marks the card used and applies its effect at once.
                            RunStratCard(stratCard);
                        }
                    }
                    break;
                // Price and supply ratio. adminStep2 picks the sub-screen: 1 book list, 2 ratio
                // for all books, 3 ratio for the chosen book, 4 price of the chosen book, 5 price
                // change for all books.
                case 2:
                    GUI.Label(new Rect(popWinRect2.width/2 - 100f, 50f, 250f, 50f), gmstr[41]);
                    if (adminStep2 == 1)
                    {
                        // Shows the publisher-wide ratio pub.shareRatio, which the batch ratio
                        // change also updates.
                        if (GUI.Button(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.05f, popWinRect2.width * 0.9f, popWinRect2.height * 0.05f), gmstr[42] + pub.shareRatio + "%"))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            adminStep2 = 2;
                        }
                        if (GUI.Button(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.13f, popWinRect2.width * 0.9f, popWinRect2.height * 0.05f), gmstr[43]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            adminStep2 = 5;
                        }

                        // The list holds 8 books per page, two columns. On the last page, lastSlot
                        // keeps the slot of the final book and the remaining slots are blanked, so
                        // names from a previous page do not linger.
                        if (pub.bookList.Count < 8 + ((pageNum2 - 1) * 8))
                        {
                            lastSlot = -1;
                            for (int i = (0 + ((pageNum2 - 1) * 8)); i < pub.bookList.Count; i++)
                            {
                                selOwnStr[i - ((pageNum2 - 1) * 8)] = pub.bookList[i].Name + "\n" + gmstr[44]+" : " + pub.bookList[i].price + "   " + gmstr[45] + " : " + pub.bookList[i].supplyRatio;
                                if (i == pub.bookList.Count - 1)
                                {
                                    lastSlot = i - ((pageNum2 - 1) * 8);
                                }
                            }
                            for (int i = lastSlot + 1; i < 8; i++)
                            {
                                selOwnStr[i] = "";
                            }
                        }
                        else
                        {
                            for (int i = (0 + ((pageNum2 - 1) * 8)); i < (8 + ((pageNum2 - 1) * 8)); i++)
                            {
                                selOwnStr[i - ((pageNum2 - 1) * 8)] = pub.bookList[i].Name + "\n" + gmstr[44] + " : " + pub.bookList[i].price + "   " + gmstr[45] + " : " + pub.bookList[i].supplyRatio;
                            }
                        }

                        selOwnBook = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.22f, popWinRect2.width * 0.9f, popWinRect2.height * 0.5f), selOwnBook, selOwnStr, 2);

                        if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[21]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            if (pageNum2 > 1)
                            {
                                pageNum2--;
                            }
                        }
                        if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[22]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            if (pageNum2 * 8 < pub.bookList.Count)
                            {
                                pageNum2++;
                            }
                        }
                        // The book chosen here is kept in chosenOwnBook for steps 3 and 4; page 1,
                        // slot 5 gives index 5.
                        chosenOwnBook = (pageNum2 * 8) - 8 + selOwnBook;
                    }
                    // Steps 2 and 3 share the ratio grid and differ only in what Change applies
                    // to.
                    if (adminStep2 == 2 || adminStep2 == 3)
                    {
                        selectedRatio = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.2f, popWinRect2.width * 0.8f, popWinRect2.height * 0.6f), selectedRatio, ratioStr, 3);
                        if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[46]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            if (adminStep2 == 2)
                            {
                                if (GameManager.Instance().lang == Language.Korean)
                                {
                                    SubWindow.Instance().PopupMsgFunc("모든 책의 공급율이 " + ratioInt[selectedRatio] + "%로 변경되었습니다.");
                                }
                                else if(GameManager.Instance().lang == Language.English)
                                {
                                    SubWindow.Instance().PopupMsgFunc("All book's supply ratio changed to " + ratioInt[selectedRatio] + "%.");
                                }
                                else
                                {
                                    SubWindow.Instance().PopupMsgFunc("所有的图书分成比率变为" + ratioInt[selectedRatio] + "%");
                                }
                                // The batch change overwrites every book's ratio with the chosen
                                // value (the seventh option gives 65) and stores it in
                                // pub.shareRatio too.
                                foreach (Book bk2 in pub.bookList)
                                {
                                    bk2.supplyRatio = ratioInt[selectedRatio];
                                }
                                adminStep2 = 1;
                                pub.shareRatio = ratioInt[selectedRatio];
                            }
                            else if (adminStep2 == 3)
                            {
                                if (GameManager.Instance().lang == Language.Korean)
                                {
                                    SubWindow.Instance().PopupMsgFunc(pub.bookList[chosenOwnBook].Name + " 의 공급율이 " + ratioInt[selectedRatio] + "%로 변경되었습니다.");
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    SubWindow.Instance().PopupMsgFunc(pub.bookList[chosenOwnBook].Name + "'s supply ratio changed to " + ratioInt[selectedRatio] + "%.");
                                }
                                else
                                {
                                    SubWindow.Instance().PopupMsgFunc(pub.bookList[chosenOwnBook].Name + "的分成比率变为" + ratioInt[selectedRatio] + "%");
                                }
                                // Only the chosen book changes; pub.shareRatio keeps its value.
                                pub.bookList[chosenOwnBook].supplyRatio = ratioInt[selectedRatio];
                                adminStep2 = 1;
                            }
                        }
                    }
                    if (adminStep2 == 4)
                    {
                        if (GameManager.Instance().lang == Language.Korean)
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, 150f), "소비자 가격을 해당 책 장르의 평균가의 2배이상으로 인상할 수는 없습니다.");
                            GUI.Label(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.1f, popWinRect2.width * 0.7f, 150f), pub.bookList[chosenOwnBook].Name + " 의 기존 가격 : " + pub.bookList[chosenOwnBook].price + "원");
                            GUI.Label(new Rect(popWinRect2.width * 0.35f, popWinRect2.height * 0.75f, popWinRect2.width * 0.6f, 50f), "변경후 가격 : " + changedPrice + "원");
                        }
                        else if (GameManager.Instance().lang == Language.English)
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, 150f), "You can't increase price over than double of that book's genre's average price.");
                            GUI.Label(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.1f, popWinRect2.width * 0.7f, 150f), pub.bookList[chosenOwnBook].Name + "'s price : " + pub.bookList[chosenOwnBook].price + " won");
                            GUI.Label(new Rect(popWinRect2.width * 0.35f, popWinRect2.height * 0.75f, popWinRect2.width * 0.6f, 50f), "Changed price : " + changedPrice + " won");
                        }
                        else
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, 150f), "涨价幅度不能超过该类书籍平均价格的2倍");
                            GUI.Label(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.1f, popWinRect2.width * 0.7f, 150f), pub.bookList[chosenOwnBook].Name + "的价格 : " + pub.bookList[chosenOwnBook].price + "元");
                            GUI.Label(new Rect(popWinRect2.width * 0.35f, popWinRect2.height * 0.75f, popWinRect2.width * 0.6f, 50f), "调整的价格 : " + changedPrice + "元");
                        }
                        priceChange = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.2f, popWinRect2.width * 0.8f, popWinRect2.height * 0.5f), priceChange, priceStr, 3);
                        // The preview is recomputed every frame from the current price and the
                        // chosen percentage, truncated to an integer: 15,000 at +30% gives 19,500,
                        // and at -80% gives 3,000.
                        changedPrice = (int)(pub.bookList[chosenOwnBook].price * (1 + (priceInt[priceChange] / 100f)));
                        // Rises are capped at twice the book's genre average; with averagePrice
                        // 9,000, the 19,500 above becomes 18,000. A cut is never raised by this
                        // check.
                        if (changedPrice > pub.bookList[chosenOwnBook].averagePrice * 2)
                        {
                            changedPrice = pub.bookList[chosenOwnBook].averagePrice * 2;
                        }
                        if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[46]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            // Only pressing Change writes the preview into the book; leaving
                            // through Cancel drops it.
                            pub.bookList[chosenOwnBook].price = changedPrice;
                            if (GameManager.Instance().lang == Language.Korean)
                            {
                                SubWindow.Instance().PopupMsgFunc(pub.bookList[chosenOwnBook].Name + " 의 소비자 가격이 " + changedPrice + "원으로 변경되었습니다.");
                            }
                            else if (GameManager.Instance().lang == Language.English)
                            {
                                SubWindow.Instance().PopupMsgFunc(pub.bookList[chosenOwnBook].Name + "'s price changed to " + changedPrice + " won.");
                            }
                            else
                            {
                                SubWindow.Instance().PopupMsgFunc(pub.bookList[chosenOwnBook].Name + "的价格调整为" + changedPrice + "元");
                            }
                            adminStep2 = 1;
                        }
                    }
                    // Batch price change: each book's price moves by the chosen percent of its own
                    // price, truncated, and is then capped at twice its averagePrice. At -10%,
                    // 15,000 becomes 15,000 + (-1,500) = 13,500.
                    if (adminStep2 == 5)
                    {
                        priceChange = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.2f, popWinRect2.width * 0.8f, popWinRect2.height * 0.5f), priceChange, priceStr, 3);
                        if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[46]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            for(int i=0; i < pub.bookList.Count; i++)
                            {
                                pub.bookList[i].price += (int)(pub.bookList[i].price * (priceInt[priceChange] / 100f));
                                if (pub.bookList[i].price > pub.bookList[i].averagePrice * 2)
                                {
                                    pub.bookList[i].price = pub.bookList[i].averagePrice * 2;
                                }
                            }
                            if (GameManager.Instance().lang == Language.Korean)
                            {
                                SubWindow.Instance().PopupMsgFunc("모든 책의 소비자 가격이 " + priceInt[priceChange] + "% 만큼 변경되었습니다.");
                            }
                            else if (GameManager.Instance().lang == Language.English)
                            {
                                SubWindow.Instance().PopupMsgFunc("All book's price changed by " + priceInt[priceChange] + "%");
                            }
                            else
                            {
                                SubWindow.Instance().PopupMsgFunc("所有书籍的价格调整了" + priceInt[priceChange] + "%");
                            }
                            adminStep2 = 1;
                        }
                    }
                    // Cancel for every sub-screen resets both adminStep and adminStep2, so the
                    // next visit starts at the book list.
                    if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[23]))
                    {
                        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                        adminStep = 1;
                        adminStep2 = 1;
                    }
                    // The single-book buttons appear only on the list and move on only when
                    // chosenOwnBook points at an existing entry, so a blank slot does nothing.
                    if (adminStep2 == 1)
                    {
                        if (GUI.Button(new Rect(popWinRect2.width * 0.4f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[47]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            if (chosenOwnBook < pub.bookList.Count && pub.bookList[chosenOwnBook] != null)
                            {
                                adminStep2 = 4;
                            }
                        }
                        if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[48]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            if (chosenOwnBook < pub.bookList.Count && pub.bookList[chosenOwnBook] != null)
                            {
                                adminStep2 = 3;
                            }
                        }
                    }
                    break;
                // Office upgrade. Levels run from 1 to 5; officeStr is read at level - 1 for the
                // current level and at level for the next one.
                case 3:
                    GUI.Label(new Rect(popWinRect2.width / 2 - 60f, 50f, 250f, 50f), gmstr[49]);
                    if (GameManager.Instance().lang == Language.Korean)
                    {
                        GUI.Box(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.15f, popWinRect2.width * 0.6f, (popWinRect2.height * 0.25f)), "<b><color=#BB00FF>현재 사무실 레벨 : " + pub.officeLevel + "\n\n</color></b>" + officeStr[pub.officeLevel - 1]);
                        // At level 5 no next-level text is shown, and the confirm button below
                        // only returns to the menu.
                        if (pub.officeLevel != 5)
                        {
                            GUI.Box(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.45f, popWinRect2.width * 0.6f, (popWinRect2.height * 0.25f)), "<b><color=#BB00FF>다음 사무실 레벨 : " + (pub.officeLevel + 1) + "\n\n</color></b>" + officeStr[pub.officeLevel]);
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 250f, 50f), "업그레이드 하시겠습니까?");
                        }
                        else
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.65f, 350f, 50f), "사무실이 최대 레벨에 도달했습니다.");
                        }
                    }
                    else if (GameManager.Instance().lang == Language.English)
                    {
                        GUI.Box(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.15f, popWinRect2.width * 0.6f, (popWinRect2.height * 0.25f)), "<b><color=#BB00FF>Current office level : " + pub.officeLevel + "\n\n</color></b>" + officeStrEng[pub.officeLevel - 1]);
                        if (pub.officeLevel != 5)
                        {
                            GUI.Box(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.45f, popWinRect2.width * 0.6f, (popWinRect2.height * 0.25f)), "<b><color=#BB00FF>Next office level : " + (pub.officeLevel + 1) + "\n\n</color></b>" + officeStrEng[pub.officeLevel]);
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 250f, 50f), "Will you upgrade?");
                        }
                        else
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.65f, 350f, 50f), "Office's level reached at max level.");
                        }
                    }
                    else
                    {
                        GUI.Box(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.15f, popWinRect2.width * 0.6f, (popWinRect2.height * 0.25f)), "<b><color=#BB00FF>当前办公室等级 : " + pub.officeLevel + "\n\n</color></b>" + officeStrChi[pub.officeLevel - 1]);
                        if (pub.officeLevel != 5)
                        {
                            GUI.Box(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.45f, popWinRect2.width * 0.6f, (popWinRect2.height * 0.25f)), "<b><color=#BB00FF>下个办公室等级 : " + (pub.officeLevel + 1) + "\n\n</color></b>" + officeStrChi[pub.officeLevel]);
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.75f, 250f, 50f), "要升级吗?");
                        }
                        else
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.3f, popWinRect2.height * 0.65f, 350f, 50f), "办公室等级达到最高");
                        }
                    }
                    if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[23]))
                    {
                        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                        adminStep = 1;
                    }
                    if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[26]))
                    {
                        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                        if (pub.officeLevel != 5)
                        {
                            // The cash check compares against officeCost at index level - 1:
                            // 2,000,000 at level 1, up to 30,000,000 at level 4.
                            if (pub.cash < officeCost[pub.officeLevel - 1])
                            {
                                SubWindow.Instance().PopupMsgFunc(gmstr[52]);
                            }
                            else
                            {
                                if (GameManager.Instance().lang == Language.Korean)
                                {
                                    SubWindow.Instance().PopupMsgFunc("사무실을 업그레이드 하였습니다! 출판사의 명성이 " + officeUpFame[pub.officeLevel - 1] + "상승했습니다.");
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    SubWindow.Instance().PopupMsgFunc("Office was upgraded! Publisher's fame increased by " + officeUpFame[pub.officeLevel - 1]);
                                }
                                else
                                {
                                    SubWindow.Instance().PopupMsgFunc("办公室升级!知名度增加了 " + officeUpFame[pub.officeLevel - 1]);
                                }
                                // With an active cost-reduction card, the officeCost entry for
                                // this level is lowered by costReduction percent before cash is
                                // charged: 5,000,000 with 15 becomes 5,000,000 - 750,000 =
                                // 4,250,000.
                                if (pub.costReduction != 0)
                                {
                                    officeCost[pub.officeLevel - 1] -= officeCost[pub.officeLevel - 1] * pub.costReduction / 100;
                                    MsgWindow.SystemMsg(gmstr[53], msgType.events);
                                }
                                // Cost and fame bonus are both read at the old level, so the level
                                // is raised only after them; going up from level 2 costs 5,000,000
                                // and adds 60 fame.
                                pub.cash -= officeCost[pub.officeLevel - 1];
                                pub.Fame += officeUpFame[pub.officeLevel - 1];
                                pub.officeLevel++;
                                // The new level sets the staff limit and monthly office cost
                                // (level 3: 9 staff and 1,500,000 a month) and picks a random
                                // office picture for that level; Random.Range with int bounds
                                // excludes the upper bound, so the index stays inside the array.
                                switch (pub.officeLevel)
                                {
                                    case 2:
                                        pub.staffLimit = 5;
                                        pub.officeCostMonthly = 800000;
                                        mainoffImg.image = PublisherManager.Instance().office2lvImg[UnityEngine.Random.Range(0, PublisherManager.Instance().office2lvImg.Length)];
                                        mainoffImg.size = new Vector2(350f, 350f);
                                        break;
                                    case 3:
                                        pub.staffLimit = 9;
                                        pub.officeCostMonthly = 1500000;
                                        mainoffImg.image = PublisherManager.Instance().office3lvImg[UnityEngine.Random.Range(0, PublisherManager.Instance().office3lvImg.Length)];
                                        mainoffImg.size = new Vector2(350f, 350f);
                                        break;
                                    case 4:
                                        pub.staffLimit = 12;
                                        pub.officeCostMonthly = 3000000;
                                        mainoffImg.image = PublisherManager.Instance().office4lvImg[UnityEngine.Random.Range(0, PublisherManager.Instance().office4lvImg.Length)];
                                        mainoffImg.size = new Vector2(350f, 350f);
                                        break;
                                    case 5:
                                        pub.staffLimit = 15;
                                        pub.officeCostMonthly = 6000000;
                                        mainoffImg.image = PublisherManager.Instance().office5lvImg[UnityEngine.Random.Range(0, PublisherManager.Instance().office5lvImg.Length)];
                                        mainoffImg.size = new Vector2(350f, 350f);
                                        break;
                                }
                                // Recomputes monthly costs now that officeCostMonthly has changed.
                                PublisherManager.Instance().CalculMonthlyCost();
                                adminStep = 1;
                            }
                        }
                        else
                        {
                            adminStep = 1;
                        }
                    }
                    break;
                // Funds. fundStep 1 lists the six options into fundType: 0 stock disposal, 1 to 4
                // the four loans, 5 repayment. fundStep 2 shows the chosen option, and loan arrays
                // such as interestFloat and fundBool are indexed by fundType - 1.
                case 4:
                    GUI.Label(new Rect(popWinRect2.width/2 - 50f, 50f, 250f, 50f), gmstr[54]);
                    if (fundStep == 1)
                    {
                        if (GameManager.Instance().lang == Language.Korean)
                        {
                            fundType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, popWinRect2.height * 0.65f), fundType, fundStr, 1);
                        }
                        else if (GameManager.Instance().lang == Language.English)
                        {
                            fundType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, popWinRect2.height * 0.65f), fundType, fundStrEng, 1);
                        }
                        else
                        {
                            fundType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.05f, popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, popWinRect2.height * 0.65f), fundType, fundStrChi, 1);
                        }
                    }
                    else if (fundStep == 2)
                    {
                        // For the four loans the borrowing base is recomputed each frame as stock
                        // valued at 30% of the average book price, plus 1,000,000 per office level
                        // above 1, cash, and 10,000 per fame point. 1,000 copies at 15,000, level
                        // 2, 5,000,000 cash and fame 100 give 4,500,000 + 1,000,000 + 5,000,000 +
                        // 1,000,000 = 11,500,000.
                        if (fundType != 0 && fundType != 5)
                        {
                            GUI.Label(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, 100f), gmstr[55]);
                            assets = (long)((long)pub.bookStock * pub.averageBookPrice * 0.3f + (pub.officeLevel - 1) * 1000000 + pub.cash + pub.Fame * 10000);
                        }
                        switch (fundType)
                        {
                            case 0:
                                // Disposal value is all stock at 30% of the average book price:
                                // 1,000 copies at 15,000 give 4,500,000.
                                long price = (long)((long)pub.bookStock * pub.averageBookPrice * 0.3f);
                                if (GameManager.Instance().lang == Language.Korean)
                                {
                                    GUI.Box(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, 200f), "현재 보유하고 있는 모든 책의 재고량 합계 : " + pub.bookStock + "권\n\n매각시 금액 (모든 책의 평균정가의 30%) : " + GameManager.Instance().ReturnSimpleStr(price) + "원");
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    GUI.Box(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, 200f), "All book's total stock : " + pub.bookStock + " copies\n\nPrice when selling (30% of average price of all books) : " + GameManager.Instance().ReturnSimpleStr(price) + " won");
                                }
                                else
                                {
                                    GUI.Box(new Rect(popWinRect2.width * 0.1f, popWinRect2.height * 0.15f, popWinRect2.width * 0.8f, 200f), "总库存 : " + pub.bookStock + " 本\n\n销售价格 (所有书籍平均价格的30%) : " + GameManager.Instance().ReturnSimpleStr(price) + " 元");
                                }

                                GUI.Label(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.55f, popWinRect2.width * 0.6f, 100f), gmstr[56]);
                                if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[11]))
                                {
                                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                                    fundStep--;
                                }
                                if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[26]))
                                {
                                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                                    // usedBookDisposal is only set here; once it is true this path
                                    // refuses and shows the once-a-month message.
                                    if (pub.usedBookDisposal)
                                    {
                                        SubWindow.Instance().PopupMsgFunc(gmstr[57]);
                                    }
                                    else
                                    {
                                        pub.usedBookDisposal = true;
                                        pub.cash += price;
                                        // Every book's stock and the publisher's total are cleared
                                        // together so the two counts agree.
                                        foreach (Book bk in pub.bookList)
                                        {
                                            bk.publisherStock = 0;
                                        }
                                        pub.bookStock = 0;
                                        if (GameManager.Instance().lang == Language.Korean)
                                        {
                                            SubWindow.Instance().PopupMsgFunc("모든 책의 재고를 처분했고 대금으로 " + GameManager.Instance().ReturnSimpleStr(price) + "원을 수령했습니다.");
                                        }
                                        else if (GameManager.Instance().lang == Language.English)
                                        {
                                            SubWindow.Instance().PopupMsgFunc("All book's stock was disposed and received " + GameManager.Instance().ReturnSimpleStr(price) + " won as payment.");
                                        }
                                        else
                                        {
                                            SubWindow.Instance().PopupMsgFunc("已清仓收到" + GameManager.Instance().ReturnSimpleStr(price) + "元");
                                        }
                                    }
                                    // fundStep returns to the option list whether or not the
                                    // disposal went through.
                                    fundStep = 1;
                                }
                                break;

                            // First-tier bank: two offers, half of assets and 90% of assets, each
                            // capped at 20,000,000. With assets 11,500,000 they are 5,750,000 and
                            // 10,350,000.
                            case 1:
                                fundAmtStr = new string[2];
                                // When assets / 2 is not positive, the offer text falls back to
                                // the 20,000,000 cap.
                                if (assets/2 > 0)
                                {
                                    if (assets/2 < 20000000)
                                    {
                                        fundAmtStr[0] = (assets/2).ToString();
                                    }
                                    else
                                    {
                                        fundAmtStr[0] = "20000000";
                                    }
                                }
                                else
                                {
                                    fundAmtStr[0] = "20000000";
                                }
                                // Adds thousands separators by inserting commas counted from the
                                // current end: 5750000 becomes 5,750000 and then 5,750,000; ten or
                                // more digits get three commas.
                                if (fundAmtStr[0].Length >= 10)
                                {
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 9, ",");
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 6, ",");
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
                                }
                                else if (fundAmtStr[0].Length >= 7)
                                {
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 6, ",");
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
                                }
                                else if (fundAmtStr[0].Length >= 4)
                                {
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
                                }
                                fundAmtStr[0] += gmstr[8];

                                if ((long)(assets * 0.9f) > 0)
                                {
                                    if ((long)(assets * 0.9f) < 20000000)
                                    {
                                        fundAmtStr[1] = ((long)(assets * 0.9f)).ToString();
                                    }
                                    else
                                    {
                                        fundAmtStr[1] = "20000000";
                                    }
                                }
                                else
                                {
                                    fundAmtStr[1] = "20000000";
                                }

                                if (fundAmtStr[1].Length >= 10)
                                {
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 9, ",");
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 6, ",");
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
                                }
                                else if (fundAmtStr[1].Length >= 7)
                                {
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 6, ",");
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
                                }
                                else if (fundAmtStr[1].Length >= 4)
                                {
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
                                }
                                fundAmtStr[1] += gmstr[8];
                                // The numeric offers behind the text, indexed by fundAmt, are what
                                // a loan pays out: half and 90% of assets capped at 20,000,000, or
                                // the cap itself when assets is not positive.
                                fundAmtInt = new long[2];
                                if (assets > 0)
                                {
                                    fundAmtInt[0] = assets / 2;
                                    if (fundAmtInt[0] > 20000000)
                                    {
                                        fundAmtInt[0] = 20000000;
                                    }
                                    fundAmtInt[1] = (long)(assets * 0.9f);
                                    if (fundAmtInt[1] > 20000000)
                                    {
                                        fundAmtInt[1] = 20000000;
                                    }
                                }
                                else
                                {
                                    fundAmtInt[0] = 20000000;
                                    fundAmtInt[1] = 20000000;
                                }

                                fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStr, 1);

                                break;

                            // Savings bank: three offers, half of assets, all of assets and 150%
                            // of assets, each capped at 30,000,000. With assets 11,500,000 they
                            // are 5,750,000, 11,500,000 and 17,250,000.
                            case 2:
                                fundAmtStr = new string[3];
                                if (assets > 0)
                                {
                                    if (assets / 2 < 30000000)
                                    {
                                        fundAmtStr[0] = (assets / 2).ToString();
                                    }
                                    else
                                    {
                                        fundAmtStr[0] = "30000000";
                                    }
                                }
                                else
                                {
                                    fundAmtStr[0] = "30000000";
                                }
                                if (fundAmtStr[0].Length >= 10)
                                {
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 9, ",");
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 6, ",");
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
                                }
                                else if (fundAmtStr[0].Length >= 7)
                                {
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 6, ",");
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
                                }
                                else if (fundAmtStr[0].Length >= 4)
                                {
                                    fundAmtStr[0] = fundAmtStr[0].Insert(fundAmtStr[0].Length - 3, ",");
                                }
                                fundAmtStr[0] += gmstr[8];

                                if (assets > 0)
                                {
                                    if (assets < 30000000)
                                    {
                                        fundAmtStr[1] = assets.ToString();
                                    }
                                    else
                                    {
                                        fundAmtStr[1] = "30000000";
                                    }
                                }
                                else
                                {
                                    fundAmtStr[1] = "30000000";
                                }
                                if (fundAmtStr[1].Length >= 10)
                                {
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 9, ",");
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 6, ",");
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
                                }
                                else if (fundAmtStr[1].Length >= 7)
                                {
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 6, ",");
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
                                }
                                else if (fundAmtStr[1].Length >= 4)
                                {
                                    fundAmtStr[1] = fundAmtStr[1].Insert(fundAmtStr[1].Length - 3, ",");
                                }
                                fundAmtStr[1] += gmstr[8];

                                if (assets > 0)
                                {
                                    if ((long)(assets * 1.5f) < 30000000)
                                    {
                                        fundAmtStr[2] = ((long)(assets * 1.5f)).ToString();
                                    }
                                    else
                                    {
                                        fundAmtStr[2] = "30000000";
                                    }
                                }
                                else
                                {
                                    fundAmtStr[2] = "30000000";
                                }
                                if (fundAmtStr[2].Length >= 10)
                                {
                                    fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 9, ",");
                                    fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 6, ",");
                                    fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 3, ",");
                                }
                                else if (fundAmtStr[2].Length >= 7)
                                {
                                    fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 6, ",");
                                    fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 3, ",");
                                }
                                else if (fundAmtStr[2].Length >= 4)
                                {
                                    fundAmtStr[2] = fundAmtStr[2].Insert(fundAmtStr[2].Length - 3, ",");
                                }
                                fundAmtStr[2] += gmstr[8];

                                fundAmtInt = new long[3];
                                if (assets > 0)
                                {
                                    fundAmtInt[0] = assets / 2;
                                    if (fundAmtInt[0] > 30000000)
                                    {
                                        fundAmtInt[0] = 30000000;
                                    }
                                    fundAmtInt[1] = assets;
                                    if (fundAmtInt[1] > 30000000)
                                    {
                                        fundAmtInt[1] = 30000000;
                                    }
                                    fundAmtInt[2] = (long)(assets * 1.5f);
                                    if (fundAmtInt[2] > 30000000)
                                    {
                                        fundAmtInt[2] = 30000000;
                                    }
                                }
                                else
                                {
                                    fundAmtInt[0] = 30000000;
                                    fundAmtInt[1] = 30000000;
                                    fundAmtInt[2] = 30000000;
                                }

                                fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStr, 1);
                                break;

                            // Legal private lender: fixed offers from 10,000,000 to 50,000,000,
                            // not tied to assets, with labels in each language.
                            case 3:
                                fundAmtStr = new string[] { "1천만원", "2천만원", "3천만원", "4천만원", "5천만원" };
                                fundAmtStrEng = new string[] { "1000man won", "2000man won", "3000man won", "4000man won", "5000man won" };
                                fundAmtStrChi = new string[] { "1000万元", "2000万元", "3000万元", "4000万元", "5000万元" };
                                fundAmtInt = new long[] { 10000000, 20000000, 30000000, 40000000, 50000000 };
                                if (GameManager.Instance().lang == Language.Korean)
                                {
                                    fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStr, 1);
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStrEng, 1);
                                }
                                else
                                {
                                    fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStrChi, 1);
                                }

                                break;

                            // Unsecured lender: fixed offers from 50,000,000 to 200,000,000, with
                            // labels in each language.
                            case 4:
                                fundAmtStr = new string[] { "5천만원", "7천만원", "1억원", "1억5천만원", "2억원" };
                                fundAmtStrEng = new string[] { "5000man won", "7000man won", "1 eok won", "1 eok 5000man won", "2 eok won" };
                                fundAmtStrChi = new string[] { "5000万元", "7000万元", "1 亿元", "1 亿 5000万元", "2 亿元" };
                                fundAmtInt = new long[] { 50000000, 70000000, 100000000, 150000000, 200000000 };
                                if (GameManager.Instance().lang == Language.Korean)
                                {
                                    fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStr, 1);
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStrEng, 1);
                                }
                                else
                                {
                                    fundAmt = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.5f), fundAmt, fundAmtStrChi, 1);
                                }

                                break;
                            // Repayment: refundType picks one of the four loans;
                            // fundBool[refundType] tells whether it is active, and the matching
                            // Loan is the one whose number equals refundType + 1.
                            case 5:
                                GUI.Label(new Rect((popWinRect2.width * 0.35f), popWinRect2.height * 0.15f, popWinRect2.width * 0.9f, 100f), gmstr[58]);
                                if (GameManager.Instance().lang == Language.Korean)
                                {
                                    refundType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.4f), refundType, refundStr, 1);
                                    GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.65f, popWinRect2.width * 0.6f, 50f), "대출여부 : " + (fundBool[refundType] ? "대출중" : "미사용"));
                                    if (fundBool[refundType])
                                    {
                                        foreach (Loan ln3 in pub.loanList)
                                        {
                                            if (refundType + 1 == ln3.number)
                                            {
                                                GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.7f, popWinRect2.width * 0.6f, 50f), "월 상환액 : " + ln3.monthPay + "원");
                                                GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.74f, popWinRect2.width * 0.6f, 50f), "남은 기간 : " + ln3.remainingMonth + "개월");
                                                // Early repayment owes one twelfth of the principal
                                                // for each remaining month plus the fee as a percent
                                                // of the principal. For 20,000,000 with 6 months
                                                // left and a 1.5% fee: 1,666,666 * 6 + 300,000 =
                                                // 10,299,996, the twelfth being cut by integer
                                                // division.
                                                refundDuringAmt = ln3.lentAmount / 12 * ln3.remainingMonth + (long)(ln3.lentAmount * ln3.refInterest / 100f);
                                                GUI.Label(new Rect((popWinRect2.width * 0.2f), popWinRect2.height * 0.78f, popWinRect2.width * 0.6f, 50f), "지금 상환시 상환금액 : " + GameManager.Instance().ReturnSimpleStr(refundDuringAmt) + "원");
                                                if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), "상환"))
                                                {
                                                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                                                    // The whole amount must be in cash. On success the
                                                    // type is freed in fundBool so it can be borrowed
                                                    // again, and the Loan is flagged refunded; either
                                                    // way the option list comes back.
                                                    if (pub.cash >= refundDuringAmt)
                                                    {
                                                        fundBool[refundType] = false;
                                                        SubWindow.Instance().PopupMsgFunc(refundStr[refundType] + "의 남은 대출원금 및 중도상환 수수료 " + ln3.refInterest + "%를 합한 " + GameManager.Instance().ReturnSimpleStr(refundDuringAmt) + "원을 상환했습니다.");
                                                        pub.cash -= refundDuringAmt;
                                                        ln3.refunded = true;
                                                    }
                                                    else
                                                    {
                                                        SubWindow.Instance().PopupMsgFunc("자금이 부족하여 상환할 수 없습니다.");
                                                    }
                                                    fundStep = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (GameManager.Instance().lang == Language.English)
                                {
                                    // Same repayment screen and arithmetic as the Korean branch,
                                    // with English texts.
                                    refundType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.4f), refundType, refundStrEng, 1);
                                    GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.65f, popWinRect2.width * 0.6f, 50f), "Lent or not : " + (fundBool[refundType] ? "On loan" : "Not yet"));
                                    if (fundBool[refundType])
                                    {
                                        foreach (Loan ln2 in pub.loanList)
                                        {
                                            if (refundType + 1 == ln2.number)
                                            {
                                                GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.7f, popWinRect2.width * 0.6f, 50f), "Repayment monthly : " + ln2.monthPay + " won");
                                                GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.74f, popWinRect2.width * 0.6f, 50f), "Remaining period : " + ln2.remainingMonth + " month");
                                                refundDuringAmt = ln2.lentAmount / 12 * ln2.remainingMonth + (long)(ln2.lentAmount * ln2.refInterest / 100f);
                                                GUI.Label(new Rect((popWinRect2.width * 0.2f), popWinRect2.height * 0.78f, popWinRect2.width * 0.6f, 50f), "Repayment amount when repay now : " + GameManager.Instance().ReturnSimpleStr(refundDuringAmt) + " won");
                                                if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), "Repay"))
                                                {
                                                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                                                    if (pub.cash >= refundDuringAmt)
                                                    {
                                                        fundBool[refundType] = false;
                                                        SubWindow.Instance().PopupMsgFunc(refundStrEng[refundType] + "'s remaining principal and early repay fee " + ln2.refInterest + "%" + GameManager.Instance().ReturnSimpleStr(refundDuringAmt) + " won was repaid.");
                                                        pub.cash -= refundDuringAmt;
                                                        ln2.refunded = true;
                                                    }
                                                    else
                                                    {
                                                        SubWindow.Instance().PopupMsgFunc("You can't repay because of lack of cash.");
                                                    }
                                                    fundStep = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    refundType = GUI.SelectionGrid(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.2f, popWinRect2.width * 0.6f, popWinRect2.height * 0.4f), refundType, refundStrChi, 1);
                                    GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.65f, popWinRect2.width * 0.6f, 50f), "是否贷款 : " + (fundBool[refundType] ? "贷款中" : "尚未贷款"));
                                    if (fundBool[refundType])
                                    {
                                        foreach (Loan ln2 in pub.loanList)
                                        {
                                            if (refundType + 1 == ln2.number)
                                            {
                                                GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.7f, popWinRect2.width * 0.6f, 50f), "每月还贷金额 : " + ln2.monthPay + " 元");
                                                GUI.Label(new Rect((popWinRect2.width * 0.3f), popWinRect2.height * 0.74f, popWinRect2.width * 0.6f, 50f), "所剩期限 : " + ln2.remainingMonth + " 月");
                                                refundDuringAmt = ln2.lentAmount / 12 * ln2.remainingMonth + (long)(ln2.lentAmount * ln2.refInterest / 100f);
                                                GUI.Label(new Rect((popWinRect2.width * 0.2f), popWinRect2.height * 0.78f, popWinRect2.width * 0.6f, 50f), "现可偿还金额 : " + GameManager.Instance().ReturnSimpleStr(refundDuringAmt) + " 元");
                                                if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), "偿还"))
                                                {
                                                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                                                    if (pub.cash >= refundDuringAmt)
                                                    {
                                                        fundBool[refundType] = false;
                                                        SubWindow.Instance().PopupMsgFunc(refundStrChi[refundType] + "的本金和分期手续费" + ln2.refInterest + "%" + GameManager.Instance().ReturnSimpleStr(refundDuringAmt) + "元已支付。");
                                                        pub.cash -= refundDuringAmt;
                                                        ln2.refunded = true;
                                                    }
                                                    else
                                                    {
                                                        SubWindow.Instance().PopupMsgFunc("资金短缺无法偿还贷款。");
                                                    }
                                                    fundStep = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[11]))
                                {
                                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                                    fundStep--;
                                }
                                break;
                        }

                        if (fundType != 0 && fundType != 5)
                        {
                            // The monthly payment shown, and stored in a new Loan, is principal /
                            // 12 plus one twelfth of the yearly interest: 20,000,000 at 7.5% gives
                            // 1,666,666 + 125,000 = 1,791,666.
                            refundMonth = (int)((fundAmtInt[fundAmt] / 12) + (fundAmtInt[fundAmt] * interestFloat[fundType - 1] / 100f / 12f));
                            if (GameManager.Instance().lang == Language.Korean)
                            {
                                GUI.Label(new Rect(popWinRect2.width * 0.25f, popWinRect2.height * 0.73f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "이자율 : " + interestFloat[fundType - 1] + "%\n월 상환금액(원금/12+월 이자) : " + GameManager.Instance().ReturnSimpleStr(refundMonth) + "원");
                                GUI.Label(new Rect(popWinRect2.width * 0.25f, popWinRect2.height * 0.8f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "중도상환수수료 : " + interestFloatRefund[fundType - 1] + "%");
                            }
                            else if (GameManager.Instance().lang == Language.English)
                            {
                                GUI.Label(new Rect(popWinRect2.width * 0.25f, popWinRect2.height * 0.73f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "Interest rate : " + interestFloat[fundType - 1] + "%\nRepayment monthly(Principal/12+monthly interest) : " + GameManager.Instance().ReturnSimpleStr(refundMonth) + " won");
                                GUI.Label(new Rect(popWinRect2.width * 0.25f, popWinRect2.height * 0.8f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "Early repay fee : " + interestFloatRefund[fundType - 1] + "%");
                            }
                            else
                            {
                                GUI.Label(new Rect(popWinRect2.width * 0.25f, popWinRect2.height * 0.73f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "利率 : " + interestFloat[fundType - 1] + "%\n当月还贷金额(本金/12+当月利息) : " + GameManager.Instance().ReturnSimpleStr(refundMonth) + " won");
                                GUI.Label(new Rect(popWinRect2.width * 0.25f, popWinRect2.height * 0.8f, popWinRect2.width * 0.6f, popWinRect2.height * 0.1f), "分期手续费 : " + interestFloatRefund[fundType - 1] + "%");
                            }

                        }
                    }

                    // Shared Previous button: from the option list it returns to the management
                    // menu, otherwise to the option list.
                    if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[11]))
                    {
                        SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                        if (fundStep == 1)
                        {
                            adminStep = 1;
                        }
                        else
                        {
                            fundStep--;
                        }
                        // fundAmt goes back to 0 because offer lists have two, three or five
                        // entries, and an index kept from a longer list could fall outside a
                        // shorter one.
                        fundAmt = 0;
                    }

                    // Next on the option list opens the chosen option; on step 2 the action button
                    // appears only for loans, since disposal and repayment draw their own buttons.
                    if (fundStep == 1)
                    {
                        if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[12]))
                        {
                            SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                            fundStep++;
                        }
                    }else if (fundStep == 2)
                    {
                        if (fundType != 5)
                        {
                            if (fundType != 0)
                            {
                                if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[59]))
                                {
                                    SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                                    // In the free version the two private lenders, types 3 and 4,
                                    // are refused.
                                    if (GameManager.Instance().freeVersion && (fundType == 3 || fundType == 4))
                                    {
                                        SubWindow.Instance().PopupMsgFunc(gmstr[60]);
                                    }
                                    else if (!fundBool[fundType - 1])
                                    {
                                        // A loan type can run only once at a time: fundBool marks
                                        // it taken, and the repayment screen clears it.
                                        fundBool[fundType - 1] = true;
                                        // The unsecured lender deposits 95% of the chosen amount,
                                        // keeping the rest as interest in advance: 100,000,000
                                        // pays in 95,000,000, while the Loan records the full
                                        // 100,000,000.
                                        if (fundType == 4)
                                        {
                                            pub.cash += (long)(fundAmtInt[fundAmt] * 0.95f);
                                            SubWindow.Instance().PopupMsgFunc(gmstr[61]);
                                        }
                                        else
                                        {
                                            SubWindow.Instance().PopupMsgFunc(gmstr[62]);
                                            pub.cash += fundAmtInt[fundAmt];
                                            // Taking the savings bank loan costs 20 fame and the
                                            // legal private lender 50; the first-tier bank costs
                                            // none.
                                            if (fundType == 2)
                                            {
                                                pub.Fame -= 20;
                                            }
                                            else if (fundType == 3)
                                            {
                                                pub.Fame -= 50;
                                            }
                                        }

                                        // The Loan keeps the rates, principal, monthly payment and
                                        // type number; number equals fundType, which the repayment
                                        // screen matches as refundType + 1.
                                        Loan ln = new Loan();
                                        ln.interest = interestFloat[fundType - 1];
                                        ln.refInterest = interestFloatRefund[fundType - 1];
                                        ln.lentAmount = fundAmtInt[fundAmt];
                                        ln.remainingMoney = ln.lentAmount;
                                        ln.monthPay = refundMonth;
                                        ln.number = fundType;
                                        ln.Name = fundName[fundType - 1];
                                        ln.KorName = fundNameKor[fundType - 1];
                                        ln.ChiName = fundNameChi[fundType - 1];
                                        pub.loanList.Add(ln);
                                        Debug.Log("pub.cash is " + pub.cash);
                                    }
                                    else
                                    {
                                        SubWindow.Instance().PopupMsgFunc(gmstr[63]);
                                    }
                                    // After any loan attempt the option list comes back with the
                                    // first offer selected.
                                    fundAmt = 0;
                                    fundStep = 1;
                                }
                            }
                        }
                    }

                    break;
                case 5:
                    break;
            }
        }

        // Menu buttons: Close hides the window and Next opens the tool chosen in adminType.
        if (adminStep == 1)
        {
            if (GUI.Button(new Rect(popWinRect2.width * 0.2f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[0]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                openAdminWin = false;
            }

            if (GUI.Button(new Rect(popWinRect2.width * 0.6f, popWinRect2.height * 0.85f, Screen.width * 0.15f, Screen.width * 0.1f), gmstr[12]))
            {
                SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
                adminStep++;
            }
        }
    }

    /// <summary>
    /// Applies one strategy card's effect at once, reading its strength from
    /// pub.strCard[type].effectAmount. The card is marked used before the effect is applied.
    /// </summary>
    private void RunStratCard(int type)
    {
        pub.strCard[type].used = true;

        switch (type)
        {
            case 0:
                foreach (Book bk in pub.bookList)
                {
                    // Quality boost: each book gains effectAmount percent of its totalIndex, and
                    // the gain is stored in totIndexIncByCard; totalIndex 200 with 10 gains 20.
                    bk.totIndexIncByCard = (int)(bk.totalIndex * pub.strCard[0].effectAmount * 0.01f);
                    bk.totalIndex += bk.totIndexIncByCard;
                }
                break;
            case 1:
                // Staff boost: the four current capacity counters are multiplied by effectAmount
                // cast to int, so 2 doubles them and any fraction of the multiplier is dropped.
                float multiplier = pub.strCard[1].effectAmount;
                pub.totalEditorCur *= (int)multiplier;
                pub.totalDesignCur *= (int)multiplier;
                pub.totalAdminCur *= (int)multiplier;
                pub.totalSalesCur *= (int)multiplier;
                break;
            case 2:

                break;
            // Mania and fame cards add effectAmount at once, cast to int.
            case 3:
                pub.mania += (int)pub.strCard[3].effectAmount;
                break;
            case 4:
                pub.Fame += (int)pub.strCard[4].effectAmount;
                break;
            // The income and cost cards add to pub.incomeMultiply and pub.costReduction; the
            // office upgrade above reads costReduction as a percent.
            case 5:
                pub.incomeMultiply += (int)pub.strCard[5].effectAmount;
                break;
            case 6:
                foreach (Book bk in pub.bookList)
                {
                    // Promotion: each book gains effectAmount percent of its adsIndex, recorded in
                    // adsIndexIncByCard; adsIndex 80 with 15 gains 12.
                    bk.adsIndexIncByCard = (int)(bk.adsIndex * (int)pub.strCard[6].effectAmount * 0.01f);
                    bk.adsIndex += bk.adsIndexIncByCard;
                }
                break;
            case 7:
                pub.costReduction += (int)pub.strCard[7].effectAmount;
                break;
        }
    }

    /// <summary>
    /// Adds one staff member of the given type (0 editing to 4 planning), updates that type's
    /// counters and recomputes monthly costs. The caller has already checked the office limit and
    /// the per-type limit of 4.
    /// </summary>
    private void Hiring(int type)
    {
        // A system message naming the type is posted when the language is Korean or Chinese.
        if (GameManager.Instance().lang == Language.Korean)
        {
            MsgWindow.SystemMsg(typeStr[type] + " 스태프를 고용했습니다.", msgType.staff);
        }
        else if (GameManager.Instance().lang == Language.Chinese)
        {
            MsgWindow.SystemMsg(typeStrChi[type] + "员工已聘用.", msgType.staff);
        }

        switch (type)
        {
            case 0:
                pub.editStaffNum++;
                pub.totalEditorCur++;
                pub.hasEditorStaff = true;
                // Editing staff also add a production line through BookMakeLine and post a message
                // about it.
                BookMakeLine.Instance().IncreaseLine();
                MsgWindow.SystemMsg(gmstr[64], msgType.staff);
                break;
            case 1:
                pub.designStaffNum++;
                pub.totalDesignCur++;
                // Design staff lower GameManager's getFamePoint by designStaffFameBonus times the
                // design capacity count, as a percent: getFamePoint 100, bonus 5 and a count of 1
                // give 100 - 5 = 95.
                GameManager.Instance().getFamePoint -= (int)(GameManager.Instance().getFamePoint * GameManager.Instance().designStaffFameBonus * pub.totalDesignCur * 0.01f);
                break;
            case 2:
                pub.adminStaffNum++;
                // Each management staff member adds 5 to the management capacity counter, while
                // the other types add 1.
                pub.totalAdminCur += 5;
                break;
            case 3:
                pub.salesStaffNum++;
                pub.totalSalesCur++;
                break;
            case 4:
                pub.planStaffNum++;
                break;
        }
        // The total count feeds the staff-limit check in AdminWin and the payroll on the
        // statistics screen.
        pub.totalStaffNum++;
        PublisherManager.Instance().CalculMonthlyCost();
    }
}
