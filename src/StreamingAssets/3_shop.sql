-- The shop floor: the opening event and its missions, tutor pages, the bosses, the fallback gear
-- of the random request, and the texts the shop shows.
INSERT INTO Language (ID, english, chinese, tw_chinese, japanese) VALUES
(18, 'OK', '好', '好', 'OK'),
(74, 'OK', '确定', '確定', 'OK'),
(90, 'The shop is open!', '商店开张了！', '商店開張了！', 'お店が開いた！'),
(179, 'Reward', '奖励', '獎勵', '報酬'),
(216, '<color=#ffff00ff>Tip</color>', '<color=#ffff00ff>提示</color>', '<color=#ffff00ff>提示</color>', '<color=#ffff00ff>ヒント</color>'),
(226, 'Another <color=#ffff00ff>fine</color> day for <color=#00ff00ff>business</color>.', '又是<color=#ffff00ff>做生意</color>的<color=#00ff00ff>好日子</color>。', '又是<color=#ffff00ff>做生意</color>的<color=#00ff00ff>好日子</color>。', '今日も<color=#ffff00ff>商売</color><color=#00ff00ff>日和</color>だ。'),
(227, 'Polish the counter, please.', '请把柜台擦干净。', '請把櫃檯擦乾淨。', 'カウンターを磨いて。'),
(228, 'Gold does not grow on trees.', '钱可不会从树上长出来。', '錢可不會從樹上長出來。', '金は木に実らない。'),
(229, 'Who left a hammer here?', '谁把锤子放这儿了？', '誰把錘子放這兒了？', '誰だ、槌を置いたのは？'),
(230, 'Smile for the customers!', '对客人笑一笑！', '對客人笑一笑！', 'お客様に笑顔を！'),
(231, 'I am the boss here.', '这里我说了算。', '這裡我說了算。', 'ここでは私がボスだ。'),
(279, 'Purr...', '咕噜……', '咕嚕……', 'ゴロゴロ…'),
(280, 'Mrrrow!', '喵呜！', '喵嗚！', 'ニャーオ！'),
(281, 'Hint', '提示', '提示', 'ヒント'),
(289, 'I am empty...', '我是空的……', '我是空的……', '空っぽだ…'),
(290, 'Nothing inside yet.', '里面还什么都没有。', '裡面還什麼都沒有。', 'まだ何もない。'),
(291, 'Feed me some gear!', '给我点装备吧！', '給我點裝備吧！', '装備をちょうだい！'),
(292, 'I am full!', '我满了！', '我滿了！', 'もう満杯！'),
(293, 'No more room!', '没有空间了！', '沒有空間了！', 'もう入らない！'),
(294, 'Sell something!', '卖点东西吧！', '賣點東西吧！', '何か売って！'),
(295, 'Keeping your gear safe.', '我在保管你的装备。', '我在保管你的裝備。', '装備を預かってるよ。'),
(296, 'Still some room left.', '还有些空间。', '還有些空間。', 'まだ入るよ。'),
(325, 'Nice shop you have here.', '你这家店真不错。', '你這家店真不錯。', 'いいお店ですね。'),
(326, 'Any new swords today?', '今天有新剑吗？', '今天有新劍嗎？', '今日は新しい剣ある？'),
(327, 'I am just looking.', '我只是看看。', '我只是看看。', '見ているだけです。'),
(328, 'The dungeon was scary!', '地下城好可怕！', '地下城好可怕！', 'ダンジョンは怖かった！'),
(329, 'I will come back later.', '我晚点再来。', '我晚點再來。', 'また来ます。'),
(330, 'Resume', '继续', '繼續', '再開'),
(331, 'Quit', '返回标题', '返回標題', 'タイトルへ'),
(332, 'Workers', '员工', '員工', '従業員'),
(333, 'Bestiary', '图鉴', '圖鑑', '図鑑'),
(334, 'Shop', '商店', '商店', 'ショップ'),
(335, 'Missions', '任务', '任務', '依頼'),
(336, 'Adventure', '冒险', '冒險', '冒険'),
(337, 'Move', '移动', '移動', '移動'),
(338, 'Skip', '跳过', '跳過', 'スキップ'),
(339, 'new!', '新！', '新！', '新着！');

INSERT INTO tutorial (ID, english, chinese, tw_chinese, japanese) VALUES
(0, 'Open the <color=#ffff00ff>Shop</color> to buy a <color=#ff0000ff>work table</color>.', '打开<color=#ffff00ff>商店</color>买一张<color=#ff0000ff>工作台</color>。', '打開<color=#ffff00ff>商店</color>買一張<color=#ff0000ff>工作台</color>。', '<color=#ffff00ff>ショップ</color>で<color=#ff0000ff>作業台</color>を買おう。'),
(1, 'Buy a work table for your workers.', '为员工买一张工作台。', '為員工買一張工作台。', '従業員のために作業台を買おう。'),
(2, 'Now buy a chest to keep your gear.', '再买一个箱子来存放装备。', '再買一個箱子來存放裝備。', '装備をしまう箱も買おう。'),
(3, 'Open the workers list.', '打开员工列表。', '打開員工列表。', '従業員一覧を開こう。'),
(4, 'Choose a worker for the station.', '为工作台选一名员工。', '為工作台選一名員工。', '作業台に従業員を選ぼう。'),
(5, 'Your worker is at the work table. Click the table.', '员工到工作台了。点击工作台。', '員工到工作台了。點擊工作台。', '従業員が作業台についた。作業台をクリックしよう。'),
(6, 'Choose a recipe from the list.', '从列表中选一个配方。', '從列表中選一個配方。', 'リストからレシピを選ぼう。'),
(7, 'Check the materials, then press Craft.', '确认材料，然后按“制作”。', '確認材料，然後按「製作」。', '素材を確かめて「製作」を押そう。'),
(8, 'Crafting takes a while. The gear goes into the chest.', '制作需要一点时间。装备会放进箱子。', '製作需要一點時間。裝備會放進箱子。', '製作には時間がかかる。装備は箱に入る。'),
(9, 'Each station trains the worker who works there.', '每个工作台都会锻炼在那里工作的员工。', '每個工作台都會鍛鍊在那裡工作的員工。', '作業台で働くと従業員が鍛えられる。'),
(10, 'The gear is done and waits in the chest.', '装备做好了，放在箱子里。', '裝備做好了，放在箱子裡。', '装備ができて箱に入った。'),
(11, 'Open <color=#ffff00ff>Missions</color> and deliver the first one.', '打开<color=#ffff00ff>任务</color>，交付第一个任务。', '打開<color=#ffff00ff>任務</color>，交付第一個任務。', '<color=#ffff00ff>依頼</color>を開いて最初の依頼を納品しよう。'),
(14, 'Drag your worker onto the stable, then press Move again.', '把员工拖到马厩上，再按一次“移动”。', '把員工拖到馬廄上，再按一次「移動」。', '従業員を厩舎へドラッグして、もう一度「移動」を押そう。'),
(15, 'Adventurers need gear. Open the workers list.', '冒险需要装备。打开员工列表。', '冒險需要裝備。打開員工列表。', '冒険には装備が要る。従業員一覧を開こう。'),
(16, 'Open the worker''s details.', '打开员工的详情。', '打開員工的詳情。', '従業員の詳細を開こう。'),
(17, 'Click a gear slot.', '点击一个装备栏。', '點擊一個裝備欄。', '装備枠をクリックしよう。'),
(18, 'Pick the bow and press Equip.', '选中弓，然后按“装备”。', '選中弓，然後按「裝備」。', '弓を選んで「装備する」を押そう。'),
(19, 'Gear makes a worker stronger on adventures.', '装备能让员工在冒险中更强。', '裝備能讓員工在冒險中更強。', '装備で冒険が強くなる。'),
(20, 'Now click a skill slot.', '现在点击一个技能栏。', '現在點擊一個技能欄。', '次はスキル枠をクリックしよう。'),
(21, 'Choose a skill and equip it.', '选一个技能并装备它。', '選一個技能並裝備它。', 'スキルを選んで装備しよう。'),
(22, 'Gear grants skills; JP from fights masters them.', '装备带来技能，战斗得到的JP能让技能熟练。', '裝備帶來技能，戰鬥得到的JP能讓技能熟練。', 'スキルは装備から。戦いのJPで習得できる。'),
(23, 'Click the stable to send your worker on an adventure.', '点击马厩，派员工去冒险。', '點擊馬廄，派員工去冒險。', '厩舎をクリックして従業員を冒険に出そう。'),
(24, 'Choose a place and press <color=#ff0000ff>BATTLE!!</color>', '选择地点，然后按<color=#ff0000ff>出战！！</color>', '選擇地點，然後按<color=#ff0000ff>出戰！！</color>', '場所を選んで<color=#ff0000ff>バトル！！</color>を押そう。'),
(25, 'An adventure costs the worker''s cost in gold.', '冒险要花费员工的费用。', '冒險要花費員工的費用。', '冒険には従業員の費用がかかる。'),
(26, 'Press Adventure or Space to watch it.', '按“冒险”或空格键观看。', '按「冒險」或空白鍵觀看。', '「冒険」かスペースで様子を見よう。'),
(27, 'The worker meets the enemies one by one.', '员工会一个接一个地遇到敌人。', '員工會一個接一個地遇到敵人。', '従業員は敵に一体ずつ出会う。'),
(28, 'Beaten enemies give JP and sometimes drops.', '打败敌人能得到JP，有时还有掉落。', '打敗敵人能得到JP，有時還有掉落。', '敵を倒すとJPと、時々ドロップが手に入る。'),
(29, 'Mines, trees and chests on the way hold materials.', '路上的矿、树和宝箱里有材料。', '路上的礦、樹和寶箱裡有材料。', '道中の鉱山、木、宝箱に素材がある。'),
(30, 'When the worker is back, click the stable for the result.', '员工回来后，点击马厩查看结果。', '員工回來後，點擊馬廄查看結果。', '戻ったら厩舎をクリックして結果を見よう。'),
(31, 'After the adventure, the missions open again.', '冒险结束后，任务会再次开放。', '冒險結束後，任務會再次開放。', '冒険の後、依頼がまた開く。'),
(32, 'Open <color=#ffff00ff>Missions</color> and deliver the adventure''s mission.', '打开<color=#ffff00ff>任务</color>，交付冒险任务。', '打開<color=#ffff00ff>任務</color>，交付冒險任務。', '<color=#ffff00ff>依頼</color>を開いて冒険の依頼を納品しよう。'),
(33, 'Well done! Every part of the shop is open now.', '做得好！店里的一切都开放了。', '做得好！店裡的一切都開放了。', 'よくできました！店のすべてが使えるようになった。'),
(34, 'Take missions, craft and explore. Good luck, boss!', '接任务、制作、去冒险吧。老板，祝你好运！', '接任務、製作、去冒險吧。老闆，祝你好運！', '依頼、製作、冒険を楽しもう。ボス、がんばって！');

-- Event 0 opens a new game: the boss's counterpart (prefab 0 or 1) and worker 2 greet the boss.
INSERT INTO Event (ID, character, lines_en, lines_cn, lines_tw, lines_jp, mission) VALUES
(0, '0@1&2@2',
 '0&Welcome, boss! This shop is yours now.;^002;1&I can work the stations for you.;^10013;100&Then let us open the doors!',
 '0&欢迎，老板！这家店现在是你的了。;^002;1&我可以帮你操作工作台。;^10013;100&那就开门营业吧！',
 '0&歡迎，老闆！這家店現在是你的了。;^002;1&我可以幫你操作工作台。;^10013;100&那就開門營業吧！',
 '0&ようこそ、ボス！この店はあなたのもの。;^002;1&作業台は任せてください。;^10013;100&では開店しよう！',
 0);

INSERT INTO Mission (ID, people, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp, required, event, mission, mission_bond, reward, MissionType) VALUES
(0, 2, 'Grand opening', '盛大开业', '盛大開業', 'グランドオープン', 'Open the shop.', '让商店开张。', '讓商店開張。', '店を開こう。', 'Z0', NULL, 'M1', NULL, 'C500@S2@R401@G6^2@G9^1', 0),
(1, 2, 'A first bow', '第一把弓', '第一把弓', '最初の弓', 'Show a bow to the worker.', '给员工看一把弓。', '給員工看一把弓。', '従業員に弓を見せよう。', 'W401@N1', NULL, 'M2', NULL, 'C300@A0', 0),
(2, 2, 'A first adventure', '第一次冒险', '第一次冒險', '初めての冒険', 'Tomas beats a slime.', '托马斯打败一只史莱姆。', '托馬斯打敗一隻史萊姆。', 'トーマスがスライムを1体倒す。', 'K1@N1@T2', NULL, 'M7@M8@M75@M9@M11@M13', NULL, 'C300@R351', 0);

INSERT INTO stuff (ID, name_en, name_cn, name_tw, name_jp, HP, STR, DEX, INT, VIT, LUK, detail_en, detail_cn, detail_tw, detail_jp,
 word0_en, word0_cn, word0_tw, word0_jp, word1_en, word1_cn, word1_tw, word1_jp, word2_en, word2_cn, word2_tw, word2_jp) VALUES
(0, 'Mira', '米拉', '米拉', 'ミラ', 30, 5, 5, 5, 5, 5, 'The shop''s boss.', '店主。', '店主。', '店主。',
 'Hmm, what to craft next?', '嗯，下一个做什么呢？', '嗯，下一個做什麼呢？', 'さて、次は何を作ろう？',
 'Business is good.', '生意不错。', '生意不錯。', '商売繁盛だ。',
 'Time for tea.', '该喝茶了。', '該喝茶了。', 'お茶の時間だ。'),
(1, 'Oren', '奥伦', '奧倫', 'オレン', 30, 5, 5, 5, 5, 5, 'The shop''s boss.', '店主。', '店主。', '店主。',
 'Hmm, what to craft next?', '嗯，下一个做什么呢？', '嗯，下一個做什麼呢？', 'さて、次は何を作ろう？',
 'Business is good.', '生意不错。', '生意不錯。', '商売繁盛だ。',
 'Time for tea.', '该喝茶了。', '該喝茶了。', 'お茶の時間だ。');

-- Gear 351: the random request's fallback, a plain long sword of the forge.
INSERT INTO gear (ID, item_type, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp,
 atk, matk, lv, grow_attr, skill, price, time, hands) VALUES
(351, 1, 'Long sword', '长剑', '長劍', 'ロングソード', 'A plain long sword.', '一把普通的长剑。', '一把普通的長劍。', '普通のロングソード。',
 20, 0, 1, 1, 0, 300, 30, 1);
