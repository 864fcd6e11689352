/*
 * Runs the login screen. Awake pulls its widgets out of the attribute list by fixed index, wires
 * button clicks to handlers and starts a background video. It then calls OnEnable, Start and the
 * remaining setup directly. Server entries get their title art from UpdateServerTitle, which reads
 * textures cached by DownCDNTex and atlases from m_AtlasDict, so a CDN title only gets its texture
 * once the download for that URL has finished. CommonPolicy fills the service-agreement and
 * privacy texts, and the iOS privacy text reuses the same string. When the saved preference asks
 * to return to role creation, entering the game fires on its own after a two-second delay.
 */
using Shark;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine;
using XGameClient;
using XGame.ConfigManager;
using Lidgren.Network;
using CProtocol.LoginRelated;

public partial class LoginUI : ComponentBase
{
    //不予通过的协议经常改动为了便于修改将其抽出去
	private void CommonPolicy()
	{
            // Both texts are assigned fresh on every call, so calling CommonPolicy again just
            // overwrites whatever text was set before.
            UserPolicy = "                                                                 服务协议\r\n\r\n星河互娱有限公司（以下简称“本公司”）按照下列条款与条件提供信息和产品，您在本协议中亦可被称为“用户”，以下所述条款和条件将构成您与本公司，就您使用提供的内容所达成的全部协议（以下称“本协议”）。\r\n【重要提示】\r\n第一，用户在使用游戏软件及相关各项服务之前，请仔细阅读本协议中各项条款。特别是其中免除或者限制本公司游戏责任的条款（通常含有“不负任何责任”、“无义务”等词汇）中的条款以及免除、限制用户权利的条款（通常含有“不得”等词汇）， 对于以上条款，本公司将在最大范围内以红体加黑粗的方式予以表述。\r\n\r\n第二，如用户不同意本协议的条款，请不要安装、使用本软件或者相关服务。用户一旦点击“接受”并安装本软件，或者注册、使用本软件或相关服务，即视为用户已经接受本协议中全部条款。\r\n\r\n【正文】\r\n一、【关于本许可使用】\r\n1.1 本许可使用的内容是指本公司游戏允许用户使用本公司游戏提供的游戏软件许可及服务（以下简称“本服务”）；\r\n\r\n1.2 用户使用本服务需要官方网站或有权第三方渠道下载软件并完成注册账号、设置密码，在遵循游戏规则、相关通告、玩家条例的前提下进行使用；\r\n\r\n1.3 对于本公司游戏软件，本公司游戏给予用户一项个人的、不可转让及非排他性的许可，用户仅可为访问或使用本服务的目的而使用这些软件及服务；\r\n\r\n1.4 本条及本协议其他条款未明示许可的其他一切权利仍由本公司游戏保留，本公司游戏未行使，并不构成对该权利的放弃。\r\n\r\n二、【知识产权声明】\r\n2.1 本公司游戏依法享有本公司游戏软件的一切合法权属（包括但不限于知识产权）。本软件的全部著作权、商标权及一切其他知识产权，以及与本软件相关的所有信息内容，包括但不限于：文字表述及其组合、图标、图饰、图表、色彩组合、界面设计、版面框架、有关数据、印刷材料、或电子文档等均受中国知识产权相关法律法规和有关的国际条约的保护；\r\n\r\n2.2 本公司游戏并未因为本协议或者因为向用户提供本公司游戏软件以及相关服务而授予用户任何与本公司游戏软件相关的知识产权；\r\n\r\n2.3 用户未经合法授权不得从事以下任何自行开发、使用或进行一切商业化运作等一系列侵犯本公司游戏软件知识产权的行为，否则本公司游戏将保留追究用户法律责任的权利。包括但不限于：\r\n（1）复制、翻拷、传播和陈列本软件的程序、使用手册和其它图文音像资料的全部或部分内容；\r\n（2）修改、翻译、注释、整理、汇编、演绎本软件，包括修改或遮盖本软件程序、图像、动画、包装和手册等内容上的产品名称、公司标志、版权信息等内容；\r\n（3）出租、销售本软件或者利用本软件从事营利行为；\r\n（4）其它违反著作权法、计算机软件保护条例和相关法律法规的行为。\r\n\r\n三、【游戏软件下载】\r\n3.1 本公司游戏仅许可用户在本公司授权的第三方平台下载本公司游戏软件，对于用户通过其他非法途径下载客户端而引发的损失，将视为用户未获得本次授权，本公司游戏无法保证该游戏能够正常使用，并对因此给用户造成的损失不予负责；\r\n\r\n3.2 本公司游戏可能为不同的终端设备或操作系统开发了不同的软件版本，包括但不限于ios、android等多个应用版本，用户应当根据实际情况选择下载合适的版本进行安装，下载安装程序后，用户需要按照该程序提示的步骤正确安装；\r\n\r\n3.3 为提供更加优质、安全的服务，在软件安装时可能推荐用户安装其他软件，用户可以选择安装或不安装；\r\n\r\n3.4 如果用户不再需要使用该软件或者需要安装新版，可以自行卸载；\r\n\r\n3.5 为了保证游戏服务的安全性和功能的一致性，本公司游戏有权不经向用户特别通知而对软件进行更新，或者对软件的部分功能效果进行改变或限制；\r\n\r\n3.6 软件新版本发布后，旧版本的软件可能无法使用。本公司游戏不保证旧版本软件继续可用及相应的客户服务，请用户随时核对并下载最新版本。\r\n\r\n四、【游戏账号及支付】\r\n4.1 如果用户接受本次许可使用，则需要按照《网络游戏管理暂行规定》及文化部《网络游戏服务格式化协议必备条款》的要求进行注册；\r\n\r\n4.2 用户应妥善保管用户的游戏账号及其密码，因用户自身原因导致游戏账号、密码被窃取、丢失而引发的损失，由用户自行承担；\r\n\r\n4.3 用户充分理解并同意，为提高游戏服务的安全水平，本公司游戏有权将有关技术或软件应用到游戏中，但本公司游戏不保证这些安全保障措施可以完全杜绝游戏账号被他人窃取或丢失的风险；\r\n\r\n4.4 用户充分理解并同意，若本公司游戏依照相关业务规则限制、冻结或终止用户的游戏账号下游戏数据及相关信息被删除，由此引发相关权益的丧失，该损失由用户自行承担，对此本公司游戏不承担任何责任；\r\n\r\n4.5 本公司游戏有权监督用户账号使用情况， 在出现违反本协议第二条、第六条情形时，则本公司游戏有权作出独立的判断并采取相应的措施，该措施包括但不限于向有权机关进行举报，限制用户帐号的登陆，限制用户在游戏中的活动，终止本软件授权，删除与复制有关的物品（包括复制出的虚拟物品和参与复制的虚拟物品），删除用户的帐号并要求用户赔偿因从事上述行为而给本公司游戏造成的损失等；\r\n\r\n4.6 用户依本协议而获得本公司游戏软件使用权，有权在遵循本协议、支付规则的前提下使用支付账户购买游戏道具、游戏装备、游戏币等，支付账户及其密码由用户自行掌握，因用户自身原因导致支付账户名称、密码泄露而遭受的损失，由用户自行承担；\r\n\r\n4.7 用户使用支付账户购买的游戏道具、游戏装备、游戏币等可能受到一定有效期限的限制，若用户在规定的有效期内未使用，除不可抗力或可归责于本公司游戏的原因外，一旦有效期届满，将会自动失效；\r\n\r\n4.8 本公司游戏未授权用户从任何第三方通过购买、接受赠与或者其他的方式获得游戏账号、游戏道具、游戏装备、游戏币等，本公司游戏不对第三方交易的行为负责，并且不受理因任何第三方交易发生纠纷而带来的申诉。\r\n\r\n五、【用户信息收集、使用及保护】\r\n5.1 用户同意并授权本公司游戏为履行本协议之目的收集用户的信息，这些信息包括用户的注册信息、游戏账号下的游戏数据以及其他在使用游戏服务的过程中提供的信息；\r\n\r\n5.2 用户充分理解并同意：为更好地提供游戏服务，本公司游戏有权将用户信息提交给其关联公司，有权自行或通过第三方对用户的用户信息进行整理、统计、分析及利用；\r\n\r\n5.3 本公司游戏保证在合法的范围内使用用户信息；\r\n\r\n5.4 本公司游戏不对外公开或向任何第三方提供用户信息，但是存在下列情形之一的除外：\r\n（1）公开或提供相关信息之前获得用户许可的；\r\n（2）根据法律或政策的规定而公开或提供的；\r\n（3）只有公开或提供用户的个人信息，才能提供用户需要的本公司游戏服务的；\r\n（4）根据国家权力机关要求公开或提供的；\r\n（5）根据本协议其他条款约定而公开或提供的。\r\n\r\n六、【用户守则】\r\n6.1 遵纪守法，不宣传、不使用任何任何危害国家安全、社会秩序的语言、图像、音频资料等；\r\n\r\n6.2 用户应通过合法的途径使用本软件和相关服务，不得作出侵害本公司游戏或第三人利益，扰乱游戏秩序，违反游戏公平性、违反本协议或者本公司游戏发布的其他规则或者国家有关法律法规规定的行为，致力于维护公平、健康的网络游戏环境；\r\n\r\n6.3 不得制作、传播或使用外挂、封包、加速软件及其它各种作弊程序，或组织、教唆他人使用此类软件程序，或销售此类软件程序而为个人或组织谋取经济利益，恶意破环本软件，扰乱正常的服务秩序或者实施其他不正当行为；\r\n\r\n6.4 不得使用任何方式或方法，试图攻击提供游戏服务的相关服务器、路由器、交换机以及其他设备，以达到非法获得或修改未经授权的数据资料、影响正常游戏服务，以及其他危害性目的的任何行为；\r\n\r\n6.5 不得利用本软件或者线上游戏系统可能存在的技术缺陷或漏洞而以各种形式为自己及他人牟利（包括但不限于复制游戏中的虚拟物品等）或者从事其他不正当行为；\r\n\r\n6.6 不得从事其他危害网络秩序，侵害本公司游戏及其合作方、关联方合法权益的行为。\r\n\r\n七、【免责声明】\r\n7.1 本公司游戏以本公司游戏软件的“现状”提供给用户。本公司游戏不保证：本公司游戏服务无错误及不会中断、所有缺陷已被更正，或本公司游戏服务不会受到病毒或任何其它因素的损害；\r\n\r\n7.2 除非有法律明确规定，本公司游戏在此明确声明不承担任何明示或默示的担保责任，包括但不限于对本公司游戏服务的性能、适用性或不侵权的担保；\r\n\r\n7.3 本公司游戏软件可能因游戏软件BUG、版本更新缺陷、第三方病毒攻击或其他任何因素导致用户的游戏角色、游戏道具、游戏装备及游戏币等账号数据发生异常。在数据异常的原因未得到查明前，本公司游戏有权暂时冻结该游戏账号；若查明数据异常为非正常游戏行为，本公司游戏有权恢复游戏账号数据至异常发生前的原始状态（包括向第三方追回被转移数据），且本公司游戏无须向用户承担任何责任；\r\n\r\n7.4 用户充分理解到：第三方在本公司游戏软件中投放的广告、链接或者其它形式的推广内容，均是由其自行提供的，用户应当自行判断其真实性，本公司游戏对其推广内容不作任何明示或者默示的担保；\r\n\r\n7.5 用户充分理解到：不同操作系统之间存在不互通的客观情况，该客观情况并非本公司游戏造成，由此可能导致用户在某一操作系统中的充值和游戏数据不能顺利转移到另一操作系统中。由于用户在不同系统进行切换造成的充值损失和游戏数据丢失风险应由用户自行承担，不得要求本公司游戏承担任何责任；\r\n\r\n7.6 用户充分理解到：本公司游戏中可能会设置强制对战区域或玩法，如果用户不同意强制对战，请用户不要进入该游戏或游戏区域。用户的进入，将被视为同意该玩法并接受相应后果；\r\n\r\n7.7 由于虚拟物品之间的交易存在一定的风险（包括但不限于虚拟物品因复制等数据异常而可能被删除；国家现阶段法律对其价值认定仍处于空白等），用户在交易过程中应对交易方及交易物品尽审慎注意义务，除非该交易系依照本公司游戏书面明确指示为之，否则，本公司游戏将不对该交易中产生的任何问题进行支持和保障。\r\n\r\n八、 【服务的变更、中断或终止】\r\n8.1 用户在接受本次服务时实施不正当行为的，本公司游戏有权终止对用户提供服务。用户有发布违法信息、严重违背社会公德、以及其他违反法令禁止性规定的行为时，本公司游戏有权立即终止对用户提供服务。该不正当行为的具体情形应当在本协议第二条、第六条中有明确约定或属于本公司游戏事先明确告知的应被终止服务的禁止性行为；\r\n\r\n8.2 如因系统维护或升级的需要而需暂停网络服务，本公司游戏在线将尽可能事先进行通告；\r\n\r\n8.3 用户提供虚假注册身份信息，或实施违反本协议的行为，本公司游戏采取中止措施应当通知用户并告知中止期间，中止期间应该是合理的，中止期间届满本公司游戏应当及时恢复对用户的服务；\r\n\r\n8.4 除前款所述情形外，本公司游戏终止运营网络游戏，或者网络游戏运营权发生转移的，将提前60日予以公告。用户尚未使用的网络游戏虚拟货币及尚未失效的游戏服务，按用户购买时的价格，以法定货币退还用户或者用户接受的其他方式进行退换。\r\n\r\n九、【其他】\r\n9.1 根据国家新闻出版总署关于健康游戏的忠告，本公司游戏提醒用户：抵制不良游戏，拒绝盗版游戏；注意自我保护，谨防受骗上当；适度游戏益脑，沉迷游戏伤身；\r\n\r\n9.2 如果用户对本协议或本公司游戏服务有意见或建议，可与本公司游戏客户服务部门联系，本公司会给予用户必要的帮助；\r\n\r\n9.3 本协议经用户点击“同意”后成立并生效。\r\n";

            PrivacyPolicy = "一、引言\r\n\r\n星河互娱有限公司（以下简称“我们”）重视用户的隐私。您在使用我们的服务时，我们可能会收集和使用您的相关信息。我们希望通过本《隐私政策》向您说明，在使用我们的服务时，我们如何收集、使用、储存和分享这些信息，以及我们为您提供的访问、更新、控制和保护这些信息的方式。本《隐私政策》与您所使用的星河网络服务息息相关，希望您仔细阅读，在需要时，按照本《隐私政策》的指引，作出您认为适当的选择。本《隐私政策》中涉及的相关技术词汇，我们尽量以简明扼要的表述，并提供进一步说明的链接，以便您的理解。\r\n您使用或继续使用我们的服务，即意味着同意我们按照本《隐私政策》收集、使用、储存和分享您的相关信息。\r\n如对本《隐私政策》或相关事宜有任何问题，请通过游戏下载渠道客服与我们联系。\r\n\r\n二、我们可能收集您的信息\r\n\r\n我们提供服务时，可能会收集、储存和使用下列与您有关的信息。如果您不提供相关信息，可能无法注册成为我们的用户或无法享受我们提供的某些服务，或者无法达到相关服务拟达到的效果。\r\n您提供的信息\r\n·您在注册账户或使用我们的服务时，向我们提供的相关个人信息，例如电话号码、电子邮件或银行卡号等；\r\n·您通过我们的服务向其他方提供的共享信息，以及您使用我们的服务时所储存的信息。\r\n其他方分享的您的信息\r\n·其他方使用我们的服务时所提供有关您的共享信息。\r\n我们获取的您的信息\r\n您使用服务时我们可能收集如下信息：\r\n·日志信息，指您使用我们的服务时，系统可能通过cookies、web beacon或其他方式自动采集的技术信息，包括：\r\n·设备或软件信息，例如您的移动设备、网页浏览器或用于接入我们服务的其他程序所提供的配置信息、您的IP地址和移动设备所用的版本和设备识别码；\r\n·在使用我们服务时搜索或浏览的信息，例如您使用的网页搜索词语、访问的社交媒体页面url地址，以及您在使用我们服务时浏览或要求提供的其他信息和内容详情；\r\n·有关您曾使用的移动应用（APP）和其他软件的信息，以及您曾经使用该等移动应用和软件的信息；\r\n·您通过我们的服务进行通讯的信息，例如曾通讯的账号，以及通讯时间、数据和时长；\r\n·您通过我们的服务分享的内容所包含的信息（元数据），例如拍摄或上传的共享照片或录像的日期、时间或地点等。\r\n·位置信息，指您开启设备定位功能并使用我们基于位置提供的相关服务时，收集的有关您位置的信息，包括：\r\n·您通过具有定位功能的移动设备使用我们的服务时，通过GPS或WiFi等方式收集的您的地理位置信息；\r\n·您或其他用户提供的包含您所处地理位置的实时信息，例如您提供的账户信息中包含的您所在地区信息，您或其他人上传的显示您当前或曾经所处地理位置的共享信息，您或其他人共享的照片包含的地理标记信息；\r\n·您可以通过关闭定位功能，停止对您的地理位置信息的收集。\r\n\r\n三、我们可能如何使用信息\r\n\r\n我们可能将在向您提供服务的过程之中所收集的信息用作下列用途：\r\n·向您提供服务；\r\n·在我们提供服务时，用于身份验证、客户服务、安全防范、诈骗监测、存档和备份用途，确保我们向您提供的产品和服务的安全性；\r\n·帮助我们设计新服务，改善我们现有服务；\r\n·使我们更加了解您如何接入和使用我们的服务，从而针对性地回应您的个性化需求，例如语言设定、位置设定、个性化的帮助服务和指示，或对您和其他用户作出其他方面的回应；\r\n·向您提供与您更加相关的广告以替代普遍投放的广告；\r\n·评估我们服务中的广告和其他促销及推广活动的效果，并加以改善；\r\n·软件认证或管理软件升级；\r\n·让您参与有关我们产品和服务的调查。\r\n为了让您有更好的体验、改善我们的服务或您同意的其他用途，在符合相关法律法规的前提下，我们可能将通过某一项服务所收集的信息，以汇集信息或者个性化的方式，用于我们的其他服务。例如，在您使用我们的一项服务时所收集的信息，可能在另一服务中用于向您提供特定内容，或向您展示与您相关的、非普遍推送的信息。如果我们在相关服务中提供了相应选项，您也可以授权我们将该服务所提供和储存的信息用于我们的其他服务。\r\n\r\n四、您如何访问和控制个人信息\r\n\r\n我们将尽一切可能采取适当的技术手段，保证您可以访问、更新和更正自己的注册信息或使用我们的服务时提供的其他个人信息。在访问、更新、更正和删除前述信息时，我们可能会要求您进行身份验证，以保障账户安全。\r\n\r\n五、我们可能分享的信息\r\n\r\n除以下情形外，未经您同意，我们以及我们的关联公司不会与任何第三方分享您的个人信息：\r\n·我们以及我们的关联公司，可能将您的个人信息与我们的关联公司、合作伙伴及第三方服务供应商、承包商及代理（例如代表我们发出电子邮件或推送通知的通讯服务提供商、为我们提供位置数据的地图服务供应商）分享（他们可能并非位于您所在的法域），用作下列用途：\r\n·向您提供我们的服务；\r\n·实现“我们可能如何使用信息”部分所述目的；\r\n·履行我们在本《隐私政策》中的义务和行使我们的权利；\r\n·理解、维护和改善我们的服务。\r\n如我们或我们的关联公司与任何上述第三方分享您的个人信息，我们将努力确保该等第三方在使用您的个人信息时遵守本《隐私政策》及我们要求其遵守的其他适当的保密和安全措施。\r\n·随着我们业务的持续发展，我们以及我们的关联公司有可能进行合并、收购、资产转让或类似的交易，您的个人信息有可能作为此类交易的一部分而被转移。我们将在转移前通知您。\r\n·我们或我们的关联公司还可能为以下需要而保留、保存或披露您的个人信息：\r\n·遵守适用的法律法规；\r\n·遵守法院命令或其他法律程序的规定；\r\n·遵守相关政府机关的要求；\r\n·为遵守适用的法律法规、维护社会公共利益，或保护我们的客户、我们或我们的集团公司、其他用户或雇员的人身和财产安全或合法权益所合理必需的用途。\r\n\r\n六、信息安全\r\n\r\n我们仅在本《隐私政策》所述目的所必需的期间和法律法规要求的时限内保留您的个人信息。\r\n我们使用各种安全技术和程序，以防信息的丢失、不当使用、未经授权阅览或披露。例如，在某些服务中，我们将利用加密技术来保护您提供的个人信息。但请您理解，由于技术的限制以及可能存在的各种恶意手段，在互联网行业，即便竭尽所能加强安全措施，也不可能始终保证信息百分之百的安全。您需要了解，您接入我们的服务所用的系统和通讯网络，有可能因我们可控范围外的因素而出现问题。\r\n\r\n七、我们可能如何收集信息\r\n\r\n我们或我们的第三方合作伙伴，可能收集和使用您的信息，并将该等信息储存为日志信息。\r\n我们目的是为您提供更个性化的用户体验和服务，并用于以下用途：\r\n·记住您的身份。有助于我们辨认您作为我们的注册用户的身份，或保存您向我们提供的有关您的喜好或其他信息；\r\n·分析您使用我们服务的情况。了解您使用我们的服务进行什么活动，或哪些网页或服务最受您的欢迎；\r\n·广告优化。有助于我们根据您的信息，向您提供与您相关的广告而非进行普遍的广告投放。\r\n我们为上述目的同时，可能收集的非个人身份信息，经统计加工后提供给广告商或其他合作伙伴，用于分析用户如何使用我们的服务，并用于广告服务。\r\n我们的产品和服务上可能会有广告商或其他合作方。可能会收集与您相关的非个人身份信息，以用于分析用户如何使用该等服务、向您发送您可能感兴趣的广告，或用于评估广告服务的效果。第三方收集和使用该等信息，不受本《隐私政策》约束，而是受相关使用者的隐私政策约束，我们不对第三方承担责任。\r\n\r\n八、隐私范围的适用范围\r\n\r\n除某些特定服务外，我们所有的服务均适用本《隐私政策》。这些特定服务将适用特定的隐私政策。针对某些特定服务的特定隐私政策，将更具体地说明我们在该等服务中如何使用您的信息。该特定服务的隐私政策构成本《隐私政策》的一部分。如相关特定服务的隐私政策与本《隐私政策》有不一致之处，适用该特定服务的隐私政策。\r\n\r\n九、变更\r\n\r\n我们可能适时修订本《隐私政策》的条款，该等修订构成本《隐私政策》的一部分。如该等修订造成您在本《隐私政策》下权利的实质减少，我们将在修订生效前提示或向您发送邮件或以其他方式通知您。在该种情况下，若您继续使用我们的服务，即表示同意受经修订的本《隐私政策》的约束。\r\n\r\n未成年人保护\r\n我们的产品和服务主要面向成人。我们非常重视未成年人的个人信息保护，并不试图收集未成年人信息。如您为18周岁以下的未成年人，应在您的监护人仔细阅读本隐私权政策，并在征得您的监护人同意的前提下使用我们的服务或向我们提供信息。若您是未成年人的监护人，当您对您所监护的未成年人的个人信息有相关疑问时或未成年人在未取得您同意的情况下向我们提供了个人信息，请通过游戏下载渠道平台联系我们。\r\n\r\n\r\n\r\n";
            // iOS shows the same privacy text. Because strings are immutable, later assigning a
            // new value to PrivacyPolicy will not change PrivacyPolicyIOS unless this line runs
            // again.
            PrivacyPolicyIOS = PrivacyPolicy;
    }

    /// <summary>
    /// Coroutine that fetches one image URL and caches the resulting texture in m_TexDict under
    /// that exact URL. That is the key UpdateServerTitle looks up through title.Pargma1. On failure
    /// nothing is cached, so titles using that URL get a null texture.
    /// </summary>
    private IEnumerator DownCDNTex(string url)
    {
        WWW req = new WWW(url);
        // Suspends the coroutine until the request completes, whether it succeeded or failed.
        yield return req;
        if (string.IsNullOrEmpty(req.error))
        {
            // Keyed by the request URL so it matches the Pargma1 value a CDN-texture title
            // carries.
            m_TexDict.Add(url, req.texture);
        }
        else
        {
            // The failure is only logged; no retry happens and no placeholder is stored.
            LogModule.ErrorLog("### DownSvrTitleCfgCo  " + req.error + " " + url);
        }
        // Runs on both paths, so the request is released whether or not the download succeeded.
        req.Dispose();
    }

    //根据配置读取服务区文本资源
    private void UpdateServerTitle(ServerItemProperty svrItem)
    {
        // Does nothing when no title config has been loaded or none exists for this server's
        // IndexNumber, so the item keeps whatever title it already shows.
        SvrTitle title;
        if (m_SvrTitleCfg != null && m_SvrTitleCfg.TryGetValue(svrItem.IndexNumber, out title))
        {
            // A texture is passed only for CDN-texture titles whose download has already landed in
            // m_TexDict. An atlas is passed only for atlas or animated-atlas titles already
            // present in m_AtlasDict; every other case gets null. Example: a CDN title whose URL
            // is still downloading receives null here, and only a later call after DownCDNTex
            // finishes will pick the texture up.
            svrItem.UpdateSvrTitle(
                title,
                title.IsCDNTex() && m_TexDict.ContainsKey(title.Pargma1) ? m_TexDict[title.Pargma1] : null,
                (title.IsAtlas() || title.IsAtlasAni()) && m_AtlasDict.ContainsKey(title.Pargma1) ? m_AtlasDict[title.Pargma1] : null);
        }
    }

    public override void Awake()
    {
        // Every index below must match the order of the attribute list returned by GetAttrList.
        // Game-object indices 16, 17, 19, 22, 23, 29–35 and 38 are not read here, so reordering
        // the list silently rebinds fields to the wrong objects.
        AttributeList tmpList = GetAttrList();
        m_loginMount = tmpList.m_lstGameObj[0];
        m_serverMount = tmpList.m_lstGameObj[1];
		m_CommonServerGrid = tmpList.m_lstGameObj[2].GetComponent<UIGrid>();
		m_RecommendServerGrid = tmpList.m_lstGameObj[3].GetComponent<UIGrid>();
		m_serverListGrid = tmpList.m_lstGameObj[4].GetComponent<UIGrid>();
		m_TuijianGrid = tmpList.m_lstGameObj[5].GetComponent<UIGrid>();
        m_serverListItemObj = tmpList.m_lstGameObj[6];
        m_CommonServerBtn = tmpList.m_lstGameObj[7];
		m_BtnScrolView = tmpList.m_lstGameObj[8].GetComponent<UIScrollView>();
		m_CommonScrolView = tmpList.m_lstGameObj[9].GetComponent<UIScrollView>();
		m_RecommendScrolView = tmpList.m_lstGameObj[10].GetComponent<UIScrollView>();
		m_TuiJianScrolView = tmpList.m_lstGameObj[11].GetComponent<UIScrollView>();
        m_CommonServerPanel = tmpList.m_lstGameObj[12];
        m_RecommendServerPanel = tmpList.m_lstGameObj[13];
        m_TuiJianPanel = tmpList.m_lstGameObj[14];
        m_selectedServerObj = CheckAndAddComp<SelectedServerInfo>(tmpList.m_lstGameObj[15]);
		m_afterYYBSDKLoginPanel = tmpList.m_lstGameObj[18];
        EngineVersionLabel = tmpList.m_lstLabel[0];
        ProductVersionLabel = tmpList.m_lstLabel[1];
		m_MessageTips = CheckAndAddComp<MessageTips>(tmpList.m_lstGameObj[20]);
		m_SelectAccountBtn = tmpList.m_lstGameObj[21];
		m_ResPlaCard = tmpList.m_lstGameObj[24];
		m_ClickSprite = tmpList.m_lstGameObj[25];
		m_FirstPanel = tmpList.m_lstGameObj[26];
		m_SecondPanel = tmpList.m_lstGameObj[27];
		m_Agreementlabel = tmpList.m_lstGameObj[28];
        m_UserCenterBtn = tmpList.m_lstGameObj[36];
		m_fengmianModel = tmpList.m_lstGameObj[37];
		m_TipLabelGo = tmpList.m_lstGameObj[39];
		m_TipLabel = m_TipLabelGo.GetComponent<UILabel>();
		// The tip label starts hidden; it is only referenced through m_TipLabel afterwards.
		UIChecker.SetActive(m_TipLabelGo, false);

		// Find returns null if no child named TopRight exists, leaving m_TopRight null.
		m_TopRight = this.transform.Find("TopRight");

		// Each item root is created only when not already set, so running Awake again does not
		// stack extra empty nodes under this object.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot02 == null)
		{
			itemRoot02 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot03 == null)
		{
			itemRoot03 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot04 == null)
		{
			itemRoot04 = UIManager.CreateEmptyNode(gameObject);
		}


        // Button indices 2, 5, 6 and 10–17 get no handler in this method. Handlers are appended,
        // so each Awake run adds another delegate to the same buttons.
        tmpList.m_lstUIButton[0].onClick.Add(new EventDelegate(ShowPlacardBtnOnClick));
        tmpList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickSelectedServerButton));
		tmpList.m_lstUIButton[3].onClick.Add(new EventDelegate(CreateRole));
		tmpList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickCloseServerButton));
		tmpList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnAgreeBtnClick));
		tmpList.m_lstUIButton[8].onClick.Add(new EventDelegate(OnShowAgreementBtnClick));
		tmpList.m_lstUIButton[9].onClick.Add(new EventDelegate(OnShowAgreement2BtnClick));
		// Buttons 18 and 19 both route to OnClickEnetrGame, so either one enters the game.
		tmpList.m_lstUIButton[18].onClick.Add(new EventDelegate(OnClickEnetrGame));
		tmpList.m_lstUIButton[20].onClick.Add(new EventDelegate(OnAgeBtnClicked));
		m_EnterBtn = tmpList.m_lstUIButton[19];
		m_EnterBtn.onClick.Add(new EventDelegate(OnClickEnetrGame));
        m_UserCenterBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(ShowUserCenter));

		// Button 21 is optional. Its reload handler is attached only when the list reaches index
		// 21 and that entry is non-null.
		if (tmpList.m_lstUIButton.Count >= 22)
		{
            if (null != tmpList.m_lstUIButton[21])
            {
                tmpList.m_lstUIButton[21].onClick.Add(new EventDelegate(ReloadServerLst));
            }
        }
        // The account-switch button is visible only when SdkEvent.CanShowBind() is true, but its
        // click handler is attached either way.
        tmpList.m_lstUIButton[22].gameObject.SetActive(SdkEvent.CanShowBind());
        tmpList.m_lstUIButton[22].onClick.Add(new EventDelegate(SwitchSdkAccountBtnOnClick));

        m_lblAccount = tmpList.m_lstLabel[2];

    // The agreement label is hidden when the Android version check disallows showing the privacy
    // policy, or when Utils.IsNewTiShen() is true.
    if (!AndroidVersionAdpt.IsCanShowPrivacyPolicy() || Utils.IsNewTiShen())
    {
      m_Agreementlabel.SetActive(false);
    }
    // 视频播放类
    GameObject _bg_videoPlayerControl = new GameObject();
		// The video player lives on a new GameObject of its own rather than on this UI. Its volume
		// is set from the saved BGM volume before playback begins, so the first frames already use
		// that level.
		videoPlayerControl = _bg_videoPlayerControl.AddComponent<VideoPlayerControl>();
		videoPlayerControl.SetVideoPlayerSoundVolume(PlayerPreferenceData.BGMVolume);
		videoPlayerControl.BeginVideoPlayer();

		// Started as a managed coroutine; Awake carries on without waiting for it.
		AddAndProcessCoroutine(WaitForVideoPlayer());
      
        // OnEnable and Start are invoked directly here, so their setup runs inside Awake.
        // HideMessageTip follows them, so the message tip starts hidden whatever they did.
        OnEnable();
		Start();
		HideMessageTip();
        // The user-centre button can only show for that channel and only after the channel reports
        // a login. On every other channel it is always hidden.
        if (ChanConnector.IsChuJianAnyChannel())
        {
            m_UserCenterBtn.SetActive(ChanConnector.s_IsLogined);
        }
        else
        {
            m_UserCenterBtn.SetActive(false);
        }
        
		PlaySceneBGM();
        CreateUpdateTimer(UpdateTimerType.FRAME);
        // The placard button is hidden when IsIOSAndTiShen() is true and shown otherwise.
        tmpList.m_lstUIButton[0].gameObject.SetActive(!IsIOSAndTiShen());
        QKDot.Instance.RecordDot("LoginUI");
        SetGameArgeement(true);
        // Runs after all click handlers are wired, so the delayed OnClickEnetrGame finds the
        // screen fully set up.
        CheckIsToCreateRolePanel();
        // Two layouts are possible. In the new TiShen mode the Login panel is hidden and
        // StarGameBtn is shown with an enter-game handler; otherwise Login is shown and
        // StarGameBtn hidden.
        if (Utils.IsNewTiShen())
        {
            Transform loginPanel = transform.Find("Login");
            UIChecker.SetActive(loginPanel, false);

            Transform anyTransform = transform.Find("StarGameBtn");
            UIChecker.SetActive(anyTransform, true);
           
            // Find may return null when StarGameBtn is absent, so the handler is attached only if
            // both the transform and its UIButton exist.
            if (null != anyTransform)
            {
                UIButton comp = anyTransform.GetComponent<UIButton>();
                if (null != comp)
                {
                    comp.onClick.Add(new EventDelegate(OnClickEnetrGame));
                }
            }
        }
        else
        {
            UIChecker.SetActive(transform.Find("Login"), true);
            UIChecker.SetActive(transform.Find("StarGameBtn"), false);
        }
	
    }

    private void CheckIsToCreateRolePanel()
    {
        // Only the value 1 triggers the automatic entry; any other value leaves the screen waiting
        // for the player.
        if (PlayerPreferenceData.BackToCreateRole == 1)
        {
            AddAndProcessCoroutine(DelayEnterGame());
        }
    }

  

    IEnumerator DelayEnterGame()
    {
        // OnClickEnetrGame then runs two seconds after Awake, exactly as if the enter button had
        // been clicked.
        yield return new WaitForSeconds(2.0f);

        OnClickEnetrGame();
    }

    //进入游戏播放背景音乐
    private void PlaySceneBGM()
    {
        // Looks up a fixed row in the sounds table. If that row is missing, no music plays and no
        // error is raised.
        Shark.Tab_Sounds bgMusic = DataInstance <Shark.Tab_Sounds>.Instance.GetDataById(11002);
        if (bgMusic != null)
        {
            // Plays by the row's own Id, so the track follows whatever that table row holds.
            Utils.PlaySceneMusic(bgMusic.Id);
        }
    }

}
